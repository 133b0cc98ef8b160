using UnityEngine;


/// <summary>
/// Holds one public threshold value and no logic.
/// </summary>
public class AISetting
{
    public int THRESHOLD_NO_INTERFAR;
}
