/*
 * Static helpers for rectangle overlap, recursive component collection and transform traversal. It
 * also adds GameObject extension methods for moving and positioning.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Utils {

	/// <summary>
	/// On each axis the overlap runs from the larger minimum to the smaller maximum. An empty
	/// overlap returns a zero rect. Example: (0,0)–(10,10) and (5,5)–(20,20) give (5,5)–(10,10).
	/// </summary>
	public static Rect Intersects(Rect _self, Rect _other) {
		float xMin = Mathf.Max(_self.xMin, _other.xMin);
		float xMax = Mathf.Min(_self.xMax, _other.xMax);
		float yMin = Mathf.Max(_self.yMin, _other.yMin);
		float yMax = Mathf.Min(_self.yMax, _other.yMax);

		if (xMin > xMax || yMin > yMax)
		{
			return new Rect(0, 0, 0, 0);
		}

		return Rect.MinMaxRect(xMin, yMin, xMax, yMax);
	}

	/// <summary>
	/// Same test as Intersects, so rectangles that only touch at an edge count as intersecting.
	/// </summary>
	public static bool isIntersects(Rect _self, Rect _other) {
		float xMin = Mathf.Max(_self.xMin, _other.xMin);
		float xMax = Mathf.Min(_self.xMax, _other.xMax);
		float yMin = Mathf.Max(_self.yMin, _other.yMin);
		float yMax = Mathf.Min(_self.yMax, _other.yMax);
		
		if (xMin > xMax || yMin > yMax)
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Depth-first, parent before children, appending to ret without clearing it. A null object
	/// logs a message and adds nothing.
	/// </summary>
	public static void GetComponentsInChildren<T> (GameObject trans, List<T> ret) where T : Component  {
		
		if (trans == null)
		{
			Debug.Log("error!");
			return;
		}
        T tran = trans.GetComponent<T>() ;
        if (tran != null)
        {
            ret.Add(tran);
        }

		for (int i = 0; i < trans.transform.childCount; i ++) {

			GetComponentsInChildren<T> (trans.transform.GetChild(i).gameObject, ret);

		}
	}

	/// <summary>
	/// Inclusive at both ends.
	/// </summary>
	public static bool Between(float a, float min, float max) {

		if (a < min)
		{
			return false;
		}

		if (a > max)
		{
			return false;
		}

		return true;
	}

    /// <summary>
    /// Calls the named method, via Invoke with zero delay, on the component of the given type,
    /// including this object when self is set. Components that are not MonoBehaviours are skipped.
    /// </summary>
    public static void Traversal(this GameObject gameObject, Type type, string call, bool self = true) {
        if (self)
        {
            var tmp = gameObject.GetComponent(type) as MonoBehaviour;
            if (tmp != null)
            {
                tmp.Invoke(call, 0);
            }
        }
        for (int i = 0; i < gameObject.transform.GetChildCount(); i++)
        {
            Traversal(gameObject.transform.GetChild(i).gameObject, type, call, true);
        }
    }

    /// <summary>
    /// Pre-order visit; self affects only the root, and descendants are always visited.
    /// </summary>
    public static void Traversal(this Transform transform, Action<Transform> action, bool self = true)
    {
        if (self)
        {
            action(transform);
        }
        for (int i = 0; i < transform.GetChildCount(); i++)
        {
            Traversal(transform.GetChild(i), action);
        }
    }

    /// <summary>
    /// Moves in world space; z is unchanged.
    /// </summary>
    public static void Move(this GameObject gameObject, float x, float y) {
		gameObject.transform.position += new Vector3(x, y);
	}

	public static void SetPosition(this GameObject gameObject, Vector2 v2) {
		gameObject.transform.position = new Vector3 (v2.x, v2.y, gameObject.transform.position.z);
	}

	public static void SetLocalPosition(this GameObject gameObject, Vector2 v2) {
		gameObject.transform.localPosition = new Vector3 (v2.x, v2.y, gameObject.transform.localPosition.z);
	}
}
