// Stand-in for Unity's asset loading: the game's data files read as plain text, blank placeholders for the rest.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static partial class Engine
	{
		// How many levels of a placeholder's serialized component fields get placeholder children.
		const int PlaceholderDepth = 6;
		[ThreadStatic] static int sFillDepth;

		static readonly Dictionary<string, Object> sAssets = new Dictionary<string, Object>();
		static readonly Dictionary<string, Type> sTypesByName = new Dictionary<string, Type>();

		static void ClearAssets()
		{
			lock (sAssets)
			{
				sAssets.Clear();
			}
			sPrefabViews = null;
		}

		internal static List<Object> LoadedAssets()
		{
			lock (sAssets)
			{
				return new List<Object>(sAssets.Values);
			}
		}

		// Loads an asset by path from a bundle's files (if any), then the data folder, else a blank placeholder.
		internal static Object LoadAsset(AssetBundle bundle, string path, Type type)
		{
			string key = (bundle != null ? bundle.mInstanceId.ToString() : "") + "|" + path + "|" + type.FullName;
			lock (sAssets)
			{
				Object loaded;
				if (sAssets.TryGetValue(key, out loaded) && loaded != null)
				{
					return loaded;
				}
			}
			string extension = null;
			byte[] data = bundle != null ? bundle.Read(path, out extension) : null;
			if (data == null)
			{
				data = ReadDataFile(path, out extension);
			}
			// A bundle's data asset (a ScriptableObject) it lacks is null, as in Unity: art blanks, data has no blank.
			bool absentData = bundle != null && typeof(ScriptableObject).IsAssignableFrom(type);
			Object asset = data != null ? FromFile(path, type, data, extension) : absentData ? null : Placeholder(path, type);
			if (asset != null)
			{
				lock (sAssets)
				{
					sAssets[key] = asset;
				}
			}
			return asset;
		}

		static byte[] ReadDataFile(string path, out string extension)
		{
			extension = null;
			string full = Path.Combine(dataFolder, path);
			string folder = Path.GetDirectoryName(full);
			if (!Directory.Exists(folder))
			{
				return null;
			}
			foreach (string file in Directory.GetFiles(folder, Path.GetFileName(full) + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(file) == Path.GetFileName(full))
				{
					extension = Path.GetExtension(file).ToLowerInvariant();
					return File.ReadAllBytes(file);
				}
			}
			return null;
		}

		// A ScriptableObject (asked for, or named after a .json file) from JSON; else the text as a TextAsset.
		static Object FromFile(string path, Type type, byte[] data, string extension)
		{
			string name = Path.GetFileName(path);
			Type scriptable = typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(ScriptableObject) ? type : null;
			if (scriptable == null && extension == ".json")
			{
				Type named = FindType(name, typeof(ScriptableObject));
				scriptable = named != null && type.IsAssignableFrom(named) ? named : null;
			}
			if (scriptable != null)
			{
				ScriptableObject instance = ScriptableObject.CreateInstance(scriptable);
				instance.name = name;
				using (JsonDocument json = JsonDocument.Parse(data))
				{
					FillFromJson(instance, json.RootElement, 0);
				}
				return instance;
			}
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				TextAsset text = new TextAsset(data);
				text.name = name;
				return text;
			}
			return Placeholder(path, type);
		}

		// A missing asset: a prefab for GameObject or untyped loads, a blank instance of other types; no text.
		static Object Placeholder(string path, Type type)
		{
			string name = Path.GetFileName(path);
			if (type == typeof(TextAsset))
			{
				return null;
			}
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				return BuildPlaceholder(name, FindType(name, typeof(Component)));
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				return BuildPlaceholder(name, type).GetComponent(type);
			}
			Object blank = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type) : NewBlank(type);
			blank.name = name;
			return blank;
		}

		// A new engine object (texture, material, mesh, sound ...) through its plainest constructor.
		internal static Object NewBlank(Type type)
		{
			ConstructorInfo best = null;
			foreach (ConstructorInfo constructor in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (best == null || constructor.GetParameters().Length < best.GetParameters().Length)
				{
					best = constructor;
				}
			}
			ParameterInfo[] parameters = best.GetParameters();
			object[] args = new object[parameters.Length];
			for (int i = 0; i < args.Length; i++)
			{
				Type parameter = parameters[i].ParameterType;
				args[i] = parameter == typeof(int) ? 2 : parameter.IsValueType ? Activator.CreateInstance(parameter) : null;
			}
			return (Object)best.Invoke(args);
		}

		// A prefab placeholder: a GameObject carrying the component (and its [RequireComponent]s), kept out of the scene.
		internal static GameObject BuildPlaceholder(string name, Type componentType)
		{
			sBuildingAsset++;
			try
			{
				GameObject go = new GameObject(name);
				go.mPlaceholder = true;
				if (componentType != null && !componentType.IsAbstract)
				{
					AddComponent(go, componentType, true);
				}
				foreach (string view in PrefabViews(name))
				{
					// "child/View": a view on a child of the prefab (as one that hides its own object), else on the prefab.
					int slash = view.LastIndexOf('/');
					GameObject holder = slash < 0 ? go : go.transform.Find(view.Substring(0, slash)).gameObject;
					AddComponent(holder, FindType(view.Substring(slash + 1), typeof(Component)), true);
				}
				return go;
			}
			finally
			{
				sBuildingAsset--;
			}
		}

		// The views a prefab carries under other names than its own, from the data folder's Prefabs.json.
		static string[] PrefabViews(string name)
		{
			if (sPrefabViews == null)
			{
				string file = Path.Combine(Engine.dataFolder ?? "", "Prefabs.json");
				sPrefabViews = File.Exists(file)
					? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file))
					: new Dictionary<string, string[]>();
			}
			string[] views;
			return sPrefabViews.TryGetValue(name, out views) ? views : new string[0];
		}

		static Dictionary<string, string[]> sPrefabViews;

		// A concrete component (or named child) a placeholder is asked for and lacks: a blank one, as the real prefab
		// would carry it; out of the scene while the placeholder is.
		internal static Component AddMissing(GameObject go, Type type)
		{
			bool concrete = typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour);
			int building = go.mInScene ? 0 : 1;
			sBuildingAsset += building;
			try
			{
				return concrete ? AddComponent(go, type, true) : null;
			}
			finally
			{
				sBuildingAsset -= building;
			}
		}

		internal static Transform AddMissingChild(Transform parent, string name)
		{
			int building = parent.gameObject.mInScene ? 0 : 1;
			sBuildingAsset += building;
			try
			{
				GameObject child = new GameObject(name);
				child.mPlaceholder = true;
				child.transform.SetParent(parent, false);
				return child.transform;
			}
			finally
			{
				sBuildingAsset -= building;
			}
		}

		// Wires each serialized component or GameObject field of a placeholder's component with a blank child, as a
		// prefab's inspector would, and each engine asset field (font, material, texture ...) with a blank asset (a
		// renderer gets a blank material); arrays and lists start empty and strings blank.
		static void FillPlaceholder(Component component)
		{
			if (component is Renderer)
			{
				((Renderer)component).sharedMaterial = new Material((Shader)null);
			}
			sFillDepth++;
			try
			{
				for (Type type = component.GetType(); !IsEngineType(type); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(DeclaredFields))
					{
						if (!IsSerialized(field) || field.GetValue(component) != null)
						{
							continue;
						}
						Type fieldType = field.FieldType;
						if (fieldType == typeof(GameObject) || (typeof(Component).IsAssignableFrom(fieldType) && !fieldType.IsAbstract && fieldType != typeof(Component)))
						{
							if (sFillDepth > PlaceholderDepth)
							{
								continue;
							}
							GameObject child = new GameObject(field.Name);
							child.mPlaceholder = true;
							child.transform.SetParent(component.transform, false);
							object value = child;
							if (fieldType == typeof(Transform))
							{
								value = child.transform;
							}
							else if (fieldType != typeof(GameObject))
							{
								value = AddComponent(child, fieldType, true);
							}
							field.SetValue(component, value);
						}
						else if (typeof(Object).IsAssignableFrom(fieldType) && IsEngineType(fieldType) && fieldType != typeof(Object) && !fieldType.IsAbstract)
						{
							field.SetValue(component, Placeholder(field.Name, fieldType));
						}
						else
						{
							object blank = BlankValue(fieldType);
							if (blank != null)
							{
								field.SetValue(component, blank);
							}
						}
					}
				}
			}
			finally
			{
				sFillDepth--;
			}
		}

		// What Unity deserializes for a field a file leaves out: empty arrays and lists, "" and new serializable classes.
		static object BlankValue(Type type)
		{
			if (type == typeof(string))
			{
				return "";
			}
			Type element = ElementType(type);
			if (element != null)
			{
				return type.IsArray ? Array.CreateInstance(element, 0) : Activator.CreateInstance(type);
			}
			return IsSerializableClass(type) ? NewInstance(type) : null;
		}

		// Sets an object's serialized fields from the JSON object with their names; Object fields name an asset path.
		static void FillFromJson(object target, JsonElement json, int depth)
		{
			for (Type type = target.GetType(); type != null && !IsEngineType(type); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(DeclaredFields))
				{
					if (!IsSerialized(field))
					{
						continue;
					}
					JsonElement value;
					object converted = json.ValueKind == JsonValueKind.Object && json.TryGetProperty(field.Name, out value)
						? FromJson(value, field.FieldType, depth)
						: (field.GetValue(target) == null ? BlankValue(field.FieldType) : null);
					if (converted != null)
					{
						field.SetValue(target, converted);
					}
				}
			}
		}

		static object FromJson(JsonElement json, Type type, int depth)
		{
			if (json.ValueKind == JsonValueKind.Null)
			{
				return null;
			}
			if (type == typeof(string))
			{
				return json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText();
			}
			if (type == typeof(bool))
			{
				return json.ValueKind == JsonValueKind.True;
			}
			if (type.IsEnum)
			{
				return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt64());
			}
			if (type.IsPrimitive)
			{
				return Convert.ChangeType(json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText(), type, CultureInfo.InvariantCulture);
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				return json.ValueKind == JsonValueKind.String ? LoadAsset(null, json.GetString(), type) : null;
			}
			Type element = ElementType(type);
			if (element != null)
			{
				List<object> items = new List<object>();
				foreach (JsonElement item in json.EnumerateArray())
				{
					items.Add(FromJson(item, element, depth + 1));
				}
				IList list = type.IsArray ? (IList)Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < items.Count; i++)
				{
					if (type.IsArray)
					{
						list[i] = items[i];
					}
					else
					{
						list.Add(items[i]);
					}
				}
				return list;
			}
			if (depth < 7 && (type.IsValueType || IsSerializableClass(type)))
			{
				object value = type.IsValueType ? Activator.CreateInstance(type) : NewInstance(type);
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					JsonElement member;
					if (json.TryGetProperty(field.Name, out member) && (type.IsValueType || IsSerialized(field)))
					{
						field.SetValue(value, FromJson(member, field.FieldType, depth + 1));
					}
				}
				return value;
			}
			return null;
		}

		// A type by its short name across the loaded assemblies, derived from the given base; the game's before the engine's.
		internal static Type FindType(string name, Type baseType)
		{
			string key = name + "|" + baseType.Name;
			lock (sTypesByName)
			{
				Type found;
				if (sTypesByName.TryGetValue(key, out found))
				{
					return found;
				}
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] types;
					try
					{
						types = assembly.GetTypes();
					}
					catch (ReflectionTypeLoadException e)
					{
						types = e.Types;
					}
					foreach (Type type in types)
					{
						if (type != null && type.Name == name && baseType.IsAssignableFrom(type) && (found == null || IsEngineType(found)))
						{
							found = type;
						}
					}
				}
				if (found != null)
				{
					sTypesByName[key] = found;
				}
				return found;
			}
		}
	}
}
