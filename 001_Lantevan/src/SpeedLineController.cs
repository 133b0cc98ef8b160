/*
 * SpeedLine objects move toward the camera and respawn at a random spot when they leave view.
 * SpeedLineController listens to race events: it stores the player's car when loading finishes and
 * starts spawning lines on Go. It stops and destroys all lines when the end camera begins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpeedLine : MonoBehaviour
{
    void OnBecameInvisible()
    {
        Reset();
    }
    public void Reset()
    {
        if (Camera.main == null) return;
        float r = Random.value;
        // Both coordinates come from the same r. For example, r = 0.5 gives x = 1.85 and y = 0,
        // and r = 1 gives x = 3.7 and y = -0.5, at 10 units beyond the camera.
        float x = 0 + 3.7f * r;
        transform.position = new Vector3(x, 0.5f - r * 1, Camera.main.transform.position.z + 10);
    }
    void Update()
    {
        // Moves 10 units per second toward negative z, regardless of frame rate.
        transform.position += new Vector3(0, 0, -10 * Time.deltaTime);
    }
}

public class SpeedLineController : MonoBehaviour
{
    public GameObject PrefabSpeedLine;
    private List<SpeedLine> listSpeedLine = new List<SpeedLine>();
    private Car m_CurrentCar;
    private bool m_IsStart = false;
    void Awake()
    {
        // The static delegates are unsubscribed in OnDestroy so they do not call back into a
        // destroyed component.
        RacingController.delegateOnGo += StartEffect;
        RacingController.delegateOnCameraEndBegin += StopEffect;
        RacingLoader.delegateOnLoadFinished += OnLoadDone;
    }
    void OnDestroy()
    {
        RacingController.delegateOnGo -= StartEffect;
        RacingController.delegateOnCameraEndBegin -= StopEffect;
        RacingLoader.delegateOnLoadFinished -= OnLoadDone;
    }
    void OnLoadDone(RacingLoader.Context context)
    {
        m_CurrentCar = context.myCar;
    }
    SpeedLine CreateSpeedLine()
    {
        GameObject pCreatedObj = Instantiate(PrefabSpeedLine) as GameObject;
        SpeedLine pLine = pCreatedObj.GetComponent<SpeedLine>();
        listSpeedLine.Add(pLine);
        pLine.Reset();
        return pLine;
    }

    public void StartEffect()
    {
        StartCoroutine(RoutineCreate());
    }
    public void StopEffect()
    {
        m_IsStart = false;
        // Coroutines are stopped before the lines are destroyed, so RoutineCreate cannot add a
        // line to the cleared list.
        StopAllCoroutines();
        for (int i = 0; i < listSpeedLine.Count; i++)
        {
            Destroy(listSpeedLine[i].gameObject);
        }
        listSpeedLine.Clear();
    }
    void Update()
    {
        if (m_IsStart == false) return;
    }
    /// <summary>
    /// Requires OnLoadDone to have set m_CurrentCar before Go. The routine waits frame by frame
    /// until the car's speed reaches 20, then adds one line per second while fewer than three
    /// exist.
    /// </summary>
    public IEnumerator RoutineCreate()
    {
        while (m_CurrentCar.speedHelper.GetSpeed() < 20) yield return 0;
        while (true)
        {
            while (listSpeedLine.Count >= 3) yield return 0;
            CreateSpeedLine();
            yield return new WaitForSeconds(1f);
        }
    }
}
