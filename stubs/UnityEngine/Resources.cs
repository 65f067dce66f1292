// Stand-in for UnityEngine.Resources and TextAsset: text assets are read from the Resources folder
// copied beside the program; a missing asset that the caller needs as an object is a blank
// placeholder (an empty prefab, or a blank object of the asked type).
using System;
using System.IO;
using System.Linq;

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

		private static TextAsset LoadText(string path)
		{
			string directory = Path.GetDirectoryName(Path.Combine(root, path));
			if (!Directory.Exists(directory))
				return null;
			string file = Directory.GetFiles(directory, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault();
			return file == null ? null : new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file));
		}

		public static Object Load(string path)
		{
			return (Object)LoadText(path) ?? Placeholder(path, typeof(GameObject));
		}

		public static Object Load(string path, Type type)
		{
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				TextAsset text = LoadText(path);
				if (text != null || type == typeof(TextAsset))
					return text;
			}
			return Placeholder(path, type);
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		private static Object Placeholder(string path, Type type)
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = GameObject.CreateAsset(Path.GetFileName(path));
				return type == typeof(GameObject) ? prefab : prefab.GetComponent(type) ?? prefab.AddComponent(type);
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
