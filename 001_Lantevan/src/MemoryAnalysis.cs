/*
 * Debug overlay, toggled by the Menu key, that lists every loaded Texture2D with a count, a
 * preview and its name in a scroll view. Turning it on refreshes the list. Turning it off drops
 * the array before Resources.UnloadUnusedAssets, so the array's references do not keep those
 * textures loaded. Each scene load refreshes the list again.
 */
using UnityEngine;

public class MemoryAnalysis : BaseMonoBehaviour
{
    private Object[] textures;

    private bool showAnalysis = false;

    private Vector2 verticalPosition;

    void Awake()
    {
        // touchableObject comes from BaseMonoBehaviour. The callback reports whether the overlay
        // is shown.
        touchableObject.SetDownEvent( ()=>{ return showAnalysis; } );   
    }

    void OnLevelWasLoaded(int i)
    {
        Refresh();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Menu))
        {
            if (showAnalysis)
            {
                textures = null;
                Resources.UnloadUnusedAssets();
            }
            else
            {
                Refresh();
            }
            showAnalysis = !showAnalysis;
        }
    }

    void Refresh()
    {
        textures = Resources.FindObjectsOfTypeAll(typeof(Texture2D));
    }

    void OnGUI()
    {
        if (textures == null) return;
        GUILayout.BeginHorizontal();
        if (showAnalysis)
        {
            GUILayout.Label("texture count=" + textures.Length);
            verticalPosition = GUILayout.BeginScrollView(verticalPosition);
            for (int i = 0; i < textures.Length; i++)
            {
                GUILayout.Box(textures[i] as Texture2D, GUIStyle.none);
                GUILayout.Label(textures[i].name);
            }
            GUILayout.EndScrollView();
        }
        GUILayout.EndHorizontal();
    }
}
