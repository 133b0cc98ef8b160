/// <summary>
/// Which way RectMesh lays its gradient colours across the quad.
/// </summary>
public enum GradientDirection
{
	Horizontal,
	Vertical
}
