/*
 * Keeps a serialized text label and hides its own GameObject as soon as it awakes.
 */
using UnityEngine;

public class VIPFloatTip : MonoBehaviour
{

    /// <summary>
    /// Assigned in the Unity Inspector, because the field is private but serialized.
    /// </summary>
    [SerializeField] NativeTextSprite ui_label;

    void Awake()
    {
        this.gameObject.SetActive(false);
    }

    public void Show(Vector3 start, Vector3 end, float duration, double number, float scale = 0)
    {

    }
}
