/*
 * Demo screen: the button sets the result size to 300 by 500 and opens the picker into a cache
 * folder under persistentDataPath. The returned file is then loaded as a texture and drawn at its
 * own size at the top-left.
 */
using UnityEngine;
using System.Collections;

public class ImagePickerSample : MonoBehaviour
{
    Texture2D _texture;

    IEnumerator RoutineLoadTexture(string path)
    {
        WWW www = new WWW("file://" + path);
        yield return www;
        _texture = www.texture;
    }

    void OnGUI()
    {
        if(_texture != null)
        {
            GUI.DrawTexture(new Rect(0, 0, _texture.width, _texture.height), _texture);
        }

        if(GUI.Button(new Rect(0f, 0f, 200f, 200f), "open"))
        {
            ImagePicker.SetResultImageSize(300, 500);
            ImagePicker.Open(Application.persistentDataPath + "/ImagePickerCache", "Demo.png",  (images) => {
                StartCoroutine(RoutineLoadTexture(images));
            });
        }
    }
}
