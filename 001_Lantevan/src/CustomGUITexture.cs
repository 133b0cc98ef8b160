/*
 * Draws one texture through Unity's immediate-mode GUI at the object's x and y, uses z as the GUI
 * depth, scales by the shared coordinate scale, then restores the matrix.
 */
using UnityEngine;

public class CustomGUITexture : MonoBehaviour
{
    public Texture2D texture;

    void OnGUI()
    {
        GUI.depth = (int)transform.position.z;

        Matrix4x4 oldMatrix = GUI.matrix;
        GUI.matrix = Matrix4x4.Scale(new Vector3(Lantevan.BannerAd.FTAdGlobalSetting.XCoordinateScale, Lantevan.BannerAd.FTAdGlobalSetting.YCoordinateScale, 1));

        Lantevan.BannerAd.GUISupport.DrawTexture(texture, transform.position.x, transform.position.y);
        GUI.matrix = oldMatrix;
    }
}
