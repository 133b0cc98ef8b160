// Stand-in for Unity's Shader: a named shader; Find gives the same object for the same name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> sShaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader shader;
			if (!sShaders.TryGetValue(name, out shader))
			{
				shader = new Shader();
				shader.name = name;
				sShaders[name] = shader;
			}
			return shader;
		}
	}
}
