using UnityEngine;


/// <summary>
/// Holds the AI's public values and no logic.
/// </summary>
public class AISetting
{
    public int THRESHOLD_NO_INTERFAR;

    // Rpm the AI shifts early by, in hundreds; training sets it for the first races.
    public int AISpeedupPercent;
}
