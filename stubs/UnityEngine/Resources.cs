// Stand-in for UnityEngine.Resources and TextAsset: text assets are read from the Resources folder
// copied beside the program; a missing asset that the caller needs as an object is a placeholder.
// A placeholder prefab is made once a path and carries the project's MonoBehaviour named like its
// file, and any component asked for; each reference that a component on it serializes (public or
// [SerializeField], of type GameObject, Transform or a component) is a blank child object carrying
// that component, its own parts filled the same way three levels deep; null arrays and lists are
// empty, other values keep their defaults. Any other type is a blank object of that type. A prefab
// that ships as a file (Name.prefab) is built from it instead (PrefabFile.cs).
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		private readonly byte[] data;

		public TextAsset(string name, byte[] data)
		{
			this.name = name;
			this.data = data;
		}

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(data); }
		}

		public byte[] bytes
		{
			get { return data; }
		}
	}

	public static class Resources
	{
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		// A prefab loaded again is the same asset, as in Unity, until a fresh start forgets them.
		private static readonly System.Collections.Generic.Dictionary<string, GameObject> prefabs = new System.Collections.Generic.Dictionary<string, GameObject>();

		internal static void ForgetPrefabs()
		{
			prefabs.Clear();
		}

		private static TextAsset LoadText(string path)
		{
			string directory = Path.GetDirectoryName(Path.Combine(root, path));
			if (!Directory.Exists(directory))
				return null;
			string file = Directory.GetFiles(directory, Path.GetFileName(path) + ".*").Where(f => !f.EndsWith(PrefabFile.Extension)).OrderBy(f => f).FirstOrDefault();
			return file == null ? null : new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file));
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type type)
		{
			if (type.IsAssignableFrom(typeof(GameObject)) && File.Exists(Path.Combine(root, path + PrefabFile.Extension)))
				return Placeholder(path, typeof(GameObject));
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				TextAsset text = LoadText(path);
				if (text != null || type == typeof(TextAsset))
					return text;
			}
			return Placeholder(path, type == typeof(Object) ? typeof(GameObject) : type);
		}

		// The project's MonoBehaviour class of that name, if there is one.
		private static Type NamedBehaviour(string name)
		{
			Type type = GameObject.FindType(name);
			return type != null && typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters ? type : null;
		}

		internal static bool IsSerialized(FieldInfo field)
		{
			return !field.IsStatic && !field.IsInitOnly && !field.IsNotSerialized && (field.IsPublic || field.IsDefined(typeof(SerializeField), false));
		}

		// Gives each serialized reference of the component a blank child object, as a prefab holds it;
		// the fields a prefab file gives (given) keep what it gives, null too.
		internal static void FillParts(Component component, int depth, System.Collections.Generic.ICollection<string> given = null)
		{
			for (Type t = component.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type type = field.FieldType;
					if (!IsSerialized(field) || field.GetValue(component) != null || given != null && given.Contains(field.Name))
						continue;
					if (type.IsArray)
						field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
					else if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType && type.GetConstructor(Type.EmptyTypes) != null)
						field.SetValue(component, Activator.CreateInstance(type));
					else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters)
					{
						GameObject part = GameObject.CreateAsset(field.Name);
						part.transform.SetParent(component.transform, false);
						Component value = type == typeof(GameObject) ? part.transform : part.GetComponent(type) ?? part.AddComponent(type);
						field.SetValue(component, type == typeof(GameObject) ? (object)part : value);
						if (depth > 1 && !(value is Transform))
							FillParts(value, depth - 1);
					}
				}
			}
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		private static Object Placeholder(string path, Type type)
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				if (!prefabs.TryGetValue(path, out GameObject prefab))
				{
					string name = Path.GetFileName(path);
					string file = Path.Combine(root, path + PrefabFile.Extension);
					if (File.Exists(file))
					{
						prefab = PrefabFile.Build(file, name);
						prefabs[path] = prefab;
					}
					else
					{
						prefab = GameObject.CreateAsset(name);
						prefabs[path] = prefab;
						Type named = NamedBehaviour(name);
						if (named != null)
							FillParts(prefab.AddComponent(named), 3);
					}
				}
				if (type == typeof(GameObject))
					return prefab;
				Component component = prefab.GetComponent(type);
				if (component == null)
				{
					component = prefab.AddComponent(type);
					FillParts(component, 3);
				}
				return component;
			}
			Object blank = type.GetConstructor(Type.EmptyTypes) == null ? null : (Object)Activator.CreateInstance(type);
			if (blank != null)
				blank.name = Path.GetFileName(path);
			return blank;
		}
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// The class is found by name among the loaded assemblies.
		/// </summary>
		public static ScriptableObject CreateInstance(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
			return (ScriptableObject)Activator.CreateInstance(type);
		}
	}
}
