/*
 * A register screen with three text inputs and an OK sprite. Awake gives the sprite an empty click
 * action, OnSuccess starts game-data initialisation, and Update goes back a scene when Escape is
 * released.
 */
using System;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using Random = System.Random;


public class RegisterView : MonoBehaviour
{
    [SerializeField] private UITextInput m_textInput1;
    [SerializeField] private UITextInput m_textInput2;
    [SerializeField] private UITextInput m_textInput3;

    [SerializeField] private Sprite m_okSprite;


    // Use this for initialization
    private void Awake()
    {
        var touchableObject = m_okSprite.touchableObject;
        touchableObject.SetClickEvent(delegate() { });
    }

    private void OnSuccess()
    {
        LogonController.InitilizeGameData();
    }

    private void OnFailed(int errorCode)
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // GetKeyUp is true only on the release frame, so one press triggers one Back.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            SceneController.Back();
        }
    }
}
