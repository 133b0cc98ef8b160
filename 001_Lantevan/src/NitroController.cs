/*
 * Animates a nitro flame as a sprite sheet. One additive material shows one cell of nitroTexture
 * at a time, and every flame instance shares it, so moving the texture offset animates them all at
 * once. BindTo creates an inactive instance under each numbered pipe. StartAnimation shows them,
 * plays a sound and runs RoutineStart, which steps frames and loops a middle range until the time
 * runs out, then plays to the last cell and hides the instances. Update keeps the instances turned
 * toward the main camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NitroController : MonoBehaviour {

    [SerializeField]
    GameObject m_NitroPrefab;

    public int tileX;
    public int tileY;
    public Texture nitroTexture;
    public int frameCountPerSecond = 24;
    public int loopStartFrameIndex = 4;
    public int loopFrameCount = 4;

    int m_Index = 0;
    bool m_StopFlag = false;

    Material m_Material;
    List<Renderer> renderers = new List<Renderer>();

    void Awake()
    {
        m_Material = new Material(Shader.Find("Mobile/Particles/Additive"));
        // Scales the texture to one cell; tileX = 4 and tileY = 4 give 0.25 by 0.25.
        m_Material.mainTextureScale = new Vector2(1.0f / tileX, 1.0f / tileY);
        m_Material.mainTexture = nitroTexture;
        m_Material.mainTextureOffset = GenTextureOffset();
    }

    Renderer CreateNitroInstance()
    {
        return (GameObject.Instantiate(m_NitroPrefab) as GameObject).renderer;
    }

    public void BindTo(Transform parent)
    {
        // Pipes are numbered from 1, and the search stops at the first gap: with D_Pipe_1 and
        // D_Pipe_2 but no D_Pipe_3, two flames are made.
        int i = 1;
        Transform t = null;
        while (true)
        {
            t = parent.Find("D_Pipe_" + (i++));
            if (t == null) break;
            Renderer r = CreateNitroInstance();
            renderers.Add(r);
            r.transform.parent = t;
            r.transform.localPosition = Vector3.zero;
            r.sharedMaterial = m_Material;
            r.gameObject.SetActive(false);       
        }
    }

    /// <summary>
    /// The column is the index mod 4 and the row is the index divided by 4, counted from the top of
    /// the texture. For index 5 on a 4 by 4 sheet, this gives tx 1 and ty 1, so the offset is
    /// (0.25, 0.5).
    /// </summary>
    Vector2 GenTextureOffset() {
        int tx = m_Index % 4;
        int ty = m_Index / 4;

        return new Vector2(
            tx * 1.0f / tileX,
            1.0f - ty * 1.0f / tileY - 1.0f / tileY);
    }

    public void NextFrame()
    {
        m_Index++;

        // With the defaults, the step after index 7 would reach 8 and instead goes back to 4, so
        // frames 4 to 7 repeat until Stop is called.
        if (m_Index == (loopStartFrameIndex + loopFrameCount) && !m_StopFlag)
        {
            m_Index = loopStartFrameIndex;
        }
        m_Material.mainTextureOffset = GenTextureOffset();
    }

    public void LookAt(Vector3 target)
    {
        for( int i = 0; i < renderers.Count; i++ )
              iTween.LookUpdate(renderers[i].gameObject, iTween.Hash("looktarget", target, "axis", "z", "time", 0.01f));
    }

    public void StartAnimination(float time)
    {
        // Runs of up to 2 seconds use the short sound, and longer runs use the long one.
        if (time <= 2.0f)
        {
            AudioController.Play("nitro2s");
        }
        else
        {
            AudioController.Play("nitro3s");
        }

        for (int i = 0; i < renderers.Count; i++) {
            renderers[i].gameObject.SetActive(true);
        }

        m_StopFlag = false;
        m_Index = 0;

        StartCoroutine(RoutineStart(time));

    }

    public void Stop()
    {
        m_StopFlag = true;
    }

    IEnumerator RoutineStart(float time)
    {
        float endTime = Time.timeSinceLevelLoad + time;

        while (true)
        {
            NextFrame();

            // Each pass waits twice, so every frame stays on screen for two intervals of
            // 1/frameCountPerSecond.
            yield return new WaitForSeconds(1.0f / frameCountPerSecond);

            if (Time.timeSinceLevelLoad > endTime)
            {
                Stop();
            }

            // The routine ends on the sheet's last cell; when that cell lies past the loop range,
            // it can only be reached after Stop lets the index leave the loop.
            if (m_Index == tileX* tileY-1)
                break;

            yield return new WaitForSeconds(1.0f / frameCountPerSecond);
        }
    
        for (int i = 0; i < renderers.Count; i++)
        {
            renderers[i].gameObject.SetActive(false);
        }

        yield break;
    }

    /// <summary>
    /// Camera.main can be null while no camera is tagged main, so facing is skipped in those
    /// frames.
    /// </summary>
    void Update()
    {
        if (Camera.main != null)
        {
            LookAt(Camera.main.transform.position);
        }
    }
}
