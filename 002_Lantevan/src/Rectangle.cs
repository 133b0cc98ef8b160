/*
 * Stores a local size, raises delegateOnSizeChange on every assignment, and derives a world-space
 * rect centred on the object.
 */
using UnityEngine;

public class Rectangle : BaseMonoBehaviour
{
	[SerializeField]
	private Vector2 _size;

    public Vector2 size
	{
		get
		{
			return _size;
		}
		set
		{
			_size = value;
            if (delegateOnSizeChange != null)
            {
                delegateOnSizeChange(value);
            }
		}
	}

	public event System.Action<Vector2> delegateOnSizeChange;

    public Rect worldRect
    {
        get
        {
            Vector2 pos = position2D;
            Vector3 scale = cachedTransform.lossyScale;
            // Absolute values keep flipped objects positive: size (100,50) with lossy scale (2,-1)
            // at the origin gives Rect(-100,-25,200,50).
            return new Rect(pos.x - Mathf.Abs(size.x * scale.x) * 0.5f, pos.y - Mathf.Abs(size.y * scale.y) * 0.5f, Mathf.Abs(size.x * scale.x), Mathf.Abs(size.y * scale.y));
        }
    }
}
