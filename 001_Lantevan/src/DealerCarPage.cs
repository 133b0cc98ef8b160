using UnityEngine;

/// <summary>
/// Holds no logic; the dealer list only switches the active state of its pages.
/// </summary>
public class DealerCarPage : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
