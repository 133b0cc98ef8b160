/// <summary>
/// Grade of a gear shift (and of the launch) by how near the engine was to the best shift point.
/// Early and Late both count as a miss.
/// </summary>
public enum GearPerformance
{
	Perfect,
	Great,
	Good,
	Early,
	Late
}
