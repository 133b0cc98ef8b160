/*
 * Opens a native image picker and passes the chosen file's path to a C# callback. Open stores the
 * callback and creates the ImagePicker object when none exists. That component's Awake subscribes
 * to activity results so they reach the Java picker class, and OnPickerResult hands the returned
 * path on.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class ImagePicker : MonoBehaviour
{
    /// <summary>
    /// Only the most recent Open's callback is kept; a pending earlier one is replaced.
    /// </summary>
    static Action<string> _callback = null;
    static ImagePicker _instance = null;

    [DllImport("__Internal")]
    static extern void ImagePickerOpen(string path, string fileName);

    [DllImport("__Internal")]
    static extern void ImagePickerSetResultSize(int width, int height);

    public static void Open(string path, string fileName, Action<string> callback)
    {
        _callback = callback;

        if(_instance == null)
        {
            _instance = new GameObject("ImagePickerObject").AddComponent<ImagePicker>();
        }

        // The Java picker is opened on the Android UI thread.
        AndroidSystem.RunOnUiThread(() => {
            using (var picker_class = new AndroidJavaClass("com.lantevan.unityimagepicker_android.ImagePicker"))
            {
                picker_class.CallStatic("open", path, fileName);
            }
        });
    }

    public static void SetResultImageSize(int width, int height)
    {
        using (AndroidJavaClass piccker_class = new AndroidJavaClass("com.lantevan.unityimagepicker_android.ImagePicker")) 
        {
            piccker_class.CallStatic("setResultImageSize", width, height);
        }
    }

    static void HandleActivityResult (int requestCode, int resultCode, AndroidJavaObject data){
        using (AndroidJavaClass piccker_class = new AndroidJavaClass("com.lantevan.unityimagepicker_android.ImagePicker")) 
        {
            piccker_class.CallStatic("handleOnActivityResult", requestCode, resultCode ,data);
        }
    }

    void Awake()
    {
        AndroidSystem.onActivityResult += HandleActivityResult;
    }

    /// <summary>
    /// Removes the activity-result hook so a destroyed component no longer forwards results.
    /// </summary>
    void OnDestroy()
    {
        AndroidSystem.onActivityResult -= HandleActivityResult;
    }

    /// <summary>
    /// If no callback was ever set, the path is dropped.
    /// </summary>
    void OnPickerResult(string path)
    {
        if(_callback != null)
        {
            _callback(path);
        }
    }
}
