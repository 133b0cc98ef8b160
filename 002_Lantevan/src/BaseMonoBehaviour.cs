/*
 * Base component that lazily caches its Transform and its sibling Rectangle, Sprite and
 * TouchableObject lookups. It exposes 2D position accessors that leave z alone, and when selected
 * it draws the sibling Rectangle's bounds as a gizmo.
 */
using UnityEngine;

public class BaseMonoBehaviour : MonoBehaviour
{
	private Transform _cachedTransform;

	public Transform cachedTransform
	{
		get
		{
			if (_cachedTransform == null)
			{
				_cachedTransform = transform;
			}
			return _cachedTransform;
		}
	}

	private Rectangle _rectangle;

	private Sprite _sprite ;

	private TouchableObject _touchable;

    public Vector2 position2D
    {
        get
        {
            Vector3 position = cachedTransform.position;
            return new Vector2(position.x, position.y);
        }
        set
        {
            // Keeping the current z leaves depth ordering untouched.
            cachedTransform.position = new Vector3(value.x, value.y, cachedTransform.position.z);
        }
    }

    public Vector2 localPosition2D
    {
        get
        {
            Vector3 position = cachedTransform.localPosition;
            return new Vector2(position.x, position.y);
        }
        set
        {
            cachedTransform.localPosition = new Vector3(value.x, value.y, cachedTransform.localPosition.z);
        }
    }

	public Rectangle rectangle
	{
		get
		{
			// A missing component leaves the field null, so GetComponent runs again on every
			// access until one is added.
			if (_rectangle == null)
			{
				_rectangle = GetComponent<Rectangle>();
			}
			return _rectangle;
		}
	}

	public Sprite sprite
	{
		get
		{
			if (_sprite == null)
			{
				_sprite = GetComponent<Sprite>();
			}
			return _sprite;
		}
	}

	public TouchableObject touchableObject
	{
		get
		{
			if (_touchable == null)
			{
				_touchable = GetComponent<TouchableObject>();
			}
			return _touchable;
		}
	}

    void OnDrawGizmosSelected()
    {
        if (rectangle == null)
            return;
        Gizmos.color = Color.green;
        Vector2 center = rectangle.worldRect.center;
        Vector2 size = rectangle.size;

        // The box is centred on worldRect at the object's own z, and its extent is the Rectangle's
        // size field.
        Gizmos.DrawWireCube(new Vector3(center.x, center.y, cachedTransform.position.z), size);
    }
}
