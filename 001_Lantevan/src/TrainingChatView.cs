/*
 * Bottom dialogue panel that slides into view and types out an NPC's text one character at a time.
 * The owner supplies the handler for its race button.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class TrainingChatView : MonoBehaviour
{
    [SerializeField]
    private NativeTextSprite labelContent;
    [SerializeField]
    private CommonButton buttonRace;
    [SerializeField]
    private Sprite imageRace;

    private bool stop = false;

    private void Awake()
    {

    }

    private void Start()
    {
        // Start puts the panel at y -384 in fitted coordinates; StartShow later tweens it up to y
        // -240 over half a second.
        Vector3 pos = Camera2D.Instance.FitPosition(new Vector3(0, -384, -1));;
        this.transform.localPosition = pos;
    }
    
    public void StartShow()
    {
        Vector3 pos = Camera2D.Instance.FitPosition(new Vector3(0, -240, -1)); ;        

        iTween.MoveTo(this.gameObject, iTween.Hash("islocal", true, "position", pos , "time", 0.5f));
    }    

    public void StartPrintContent(string content)
    {
        StartCoroutine(RoutinePrintContent(content));
    }

    public void SetContent(string content)
    {
        labelContent.SetTextWithLimitWidth(content, 600);
    }

    public void SetRaceEvent(System.Action callback)
    {
        buttonRace.touchableObject.SetClickEvent(() => {
            callback();
        });
    }

    public TextureRegion raceImage
    {
        set
        {
            imageRace.SetImageRegion(value);
        }
    }

    public void StopPrint()
    {
        // Only ends a print that is already running, because RoutinePrintContent clears the flag
        // when it starts.
        stop = true;
    }

    private IEnumerator RoutinePrintContent(string content)
    {
        int printIndex = 0;

        stop = false;

        int waitNum = 0;
        int waitNum2 = 0;
        // The text is laid out with the width limit first and then read back, so each typed prefix
        // comes from the wrapped text the label will finally show.
        labelContent.SetTextWithLimitWidth(content, 600);
        string progress = labelContent.text;

        // printIndex runs up to the full length inclusive, so "abc" shows "", "a", "ab", "abc" at
        // 0.05 s steps, with the typing sound on every second step. Stopping jumps straight to the
        // full text below.
        while (printIndex <= progress.Length && (!stop))
        {            
            labelContent.text = progress.Substring(0, printIndex);

            printIndex ++;

            if(printIndex % 2 == 0)
                AudioController.Play("typing");

            yield return new WaitForSeconds(0.05f);
        }

        labelContent.text = progress;
    }

}
