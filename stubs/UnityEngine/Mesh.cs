// Stand-in for Unity's Mesh: vertex, UV, colour and triangle arrays kept as state, with their bounds.
using System;

namespace UnityEngine
{
	public class Mesh : Object
	{
		Vector3[] mVertices = new Vector3[0];
		Vector2[] mUV = new Vector2[0];
		Color[] mColors = new Color[0];
		int[] mTriangles = new int[0];

		// The getters hand out copies, as Unity's do.
		public Vector3[] vertices
		{
			get { return (Vector3[])mVertices.Clone(); }
			set { mVertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
		}

		public Vector2[] uv
		{
			get { return (Vector2[])mUV.Clone(); }
			set { mUV = value != null ? (Vector2[])value.Clone() : new Vector2[0]; }
		}

		public Color[] colors
		{
			get { return (Color[])mColors.Clone(); }
			set { mColors = value != null ? (Color[])value.Clone() : new Color[0]; }
		}

		public int[] triangles
		{
			get { return (int[])mTriangles.Clone(); }
			set { mTriangles = value != null ? (int[])value.Clone() : new int[0]; }
		}

		public int vertexCount
		{
			get { return mVertices.Length; }
		}

		public Bounds bounds { get; set; }

		public void Clear()
		{
			mVertices = new Vector3[0];
			mUV = new Vector2[0];
			mColors = new Color[0];
			mTriangles = new int[0];
		}

		public void RecalculateBounds()
		{
			if (mVertices.Length == 0)
			{
				bounds = new Bounds();
				return;
			}
			Bounds b = new Bounds(mVertices[0], Vector3.zero);
			foreach (Vector3 vertex in mVertices)
			{
				b.Encapsulate(vertex);
			}
			bounds = b;
		}

		/// <summary>A hint for frequent updates; it changes nothing here.</summary>
		public void MarkDynamic()
		{
		}
	}
}
