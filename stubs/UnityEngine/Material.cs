// Stand-in for Unity's Material: a shader and its named properties as state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, object> mProperties = new Dictionary<string, object>();

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader != null ? shader.name : "";
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			mProperties = new Dictionary<string, object>(source.mProperties);
		}

		public Shader shader { get; set; }

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureOffset
		{
			get { return Get("_MainTex_Offset", Vector2.zero); }
			set { mProperties["_MainTex_Offset"] = value; }
		}

		public Vector2 mainTextureScale
		{
			get { return Get("_MainTex_Scale", Vector2.one); }
			set { mProperties["_MainTex_Scale"] = value; }
		}

		T Get<T>(string propertyName, T fallback)
		{
			object value;
			return mProperties.TryGetValue(propertyName, out value) && value is T ? (T)value : fallback;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			mProperties[propertyName] = texture;
		}

		public Texture GetTexture(string propertyName)
		{
			return Get<Texture>(propertyName, null);
		}

		public void SetFloat(string propertyName, float value)
		{
			mProperties[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			return Get(propertyName, 0f);
		}

		public void SetColor(string propertyName, Color color)
		{
			mProperties[propertyName] = color;
		}

		public Color GetColor(string propertyName)
		{
			return Get(propertyName, Color.white);
		}

		public void SetMatrix(string propertyName, Matrix4x4 matrix)
		{
			mProperties[propertyName] = matrix;
		}
	}
}
