// Stand-in for Unity's prefab assets: a prefab that ships as a file (`Name.prefab` under the
// Resources folder, JSON) is built from it; what the file doesn't give is filled as a placeholder
// is. The file is an object:
//   { "name": "...", "tag": "...", "active": true, "position": [x, y, z], "scale": [x, y, z],
//     "components": { "TypeName": { "field": value, ... }, ... },
//     "children": [ object, ... ] }
// A value is a number, text, true/false, an enum's name, an array of numbers for a Vector2/3/4,
// Quaternion, Color or Rect, a JSON array for an array or list, a JSON object for a serializable
// class, or a reference: "/" is the prefab's root and "/A/B" an object of the prefab by its path
// (the field's component on it, added if missing), "@Path" another asset loaded from Resources.
// A reference given as null stays null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
	internal static class PrefabFile
	{
		public const string Extension = ".prefab";

		private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static GameObject Build(string file, string name)
		{
			using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
			{
				var pending = new List<KeyValuePair<Component, JsonElement>>();
				GameObject root = BuildObject(document.RootElement, name, pending);
				foreach (var entry in pending)
					SetFields(entry.Key, entry.Value, root);
				foreach (var entry in pending)
					Resources.FillParts(entry.Key, 3, entry.Value.EnumerateObject().Select(p => p.Name).ToList());
				return root;
			}
		}

		private static GameObject BuildObject(JsonElement element, string name, List<KeyValuePair<Component, JsonElement>> pending)
		{
			GameObject go = GameObject.CreateAsset(element.TryGetProperty("name", out JsonElement n) ? n.GetString() : name);
			if (element.TryGetProperty("tag", out JsonElement tag))
				go.tag = tag.GetString();
			if (element.TryGetProperty("active", out JsonElement active))
				go.SetActive(active.GetBoolean());
			if (element.TryGetProperty("position", out JsonElement position))
				go.transform.localPosition = (Vector3)Convert(position, typeof(Vector3), null);
			if (element.TryGetProperty("scale", out JsonElement scale))
				go.transform.localScale = (Vector3)Convert(scale, typeof(Vector3), null);
			if (element.TryGetProperty("components", out JsonElement components))
			{
				foreach (JsonProperty part in components.EnumerateObject())
				{
					Type type = GameObject.FindType(part.Name) ?? throw new InvalidDataException("prefab " + name + ": no component type " + part.Name);
					Component component = go.GetComponent(type) ?? go.AddComponent(type);
					pending.Add(new KeyValuePair<Component, JsonElement>(component, part.Value.Clone()));
				}
			}
			if (element.TryGetProperty("children", out JsonElement children))
				foreach (JsonElement child in children.EnumerateArray())
					BuildObject(child, "GameObject", pending).transform.SetParent(go.transform, false);
			return go;
		}

		private static FieldInfo FindField(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, InstanceFields | BindingFlags.DeclaredOnly);
				if (field != null)
					return field;
			}
			return null;
		}

		private static void SetFields(object target, JsonElement fields, GameObject root)
		{
			foreach (JsonProperty property in fields.EnumerateObject())
			{
				if (target is Behaviour behaviour && property.Name == "enabled")
				{
					behaviour.enabled = property.Value.GetBoolean();
					continue;
				}
				FieldInfo field = FindField(target.GetType(), property.Name);
				if (field != null)
				{
					field.SetValue(target, Convert(property.Value, field.FieldType, root));
					continue;
				}
				PropertyInfo setter = target.GetType().GetProperty(property.Name, InstanceFields);
				if (setter == null || !setter.CanWrite)
					throw new InvalidDataException(target.GetType().Name + " has no field " + property.Name);
				setter.SetValue(target, Convert(property.Value, setter.PropertyType, root));
			}
		}

		private static object Convert(JsonElement value, Type type, GameObject root)
		{
			if (value.ValueKind == JsonValueKind.Null)
				return null;
			if (type == typeof(string))
				return value.GetString();
			if (type.IsEnum)
				return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString()) : Enum.ToObject(type, value.GetInt64());
			if (type.IsPrimitive || type == typeof(decimal))
				return value.ValueKind == JsonValueKind.True || value.ValueKind == JsonValueKind.False ? value.GetBoolean() : System.Convert.ChangeType(value.GetDouble(), type);
			if (typeof(Object).IsAssignableFrom(type))
				return Reference(value.GetString(), type, root);
			if (type.IsArray)
			{
				Array array = Array.CreateInstance(type.GetElementType(), value.GetArrayLength());
				int i = 0;
				foreach (JsonElement item in value.EnumerateArray())
					array.SetValue(Convert(item, type.GetElementType(), root), i++);
				return array;
			}
			if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType)
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (JsonElement item in value.EnumerateArray())
					list.Add(Convert(item, type.GetGenericArguments()[0], root));
				return list;
			}
			object result = type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : RuntimeHelpers.GetUninitializedObject(type);
			if (value.ValueKind == JsonValueKind.Array)
			{
				// A struct of numbers (vector, quaternion, colour, rect): its fields in order.
				FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
				int i = 0;
				foreach (JsonElement item in value.EnumerateArray())
					fields[i++].SetValue(result, System.Convert.ChangeType(item.GetDouble(), fields[i - 1].FieldType));
				return result;
			}
			SetFields(result, value, root);
			return result;
		}

		private static object Reference(string reference, Type type, GameObject root)
		{
			if (reference.StartsWith("@"))
				return Resources.Load(reference.Substring(1), type);
			Transform found = reference == "/" ? root.transform : root.transform.Find(reference.Substring(1));
			if (found == null)
				throw new InvalidDataException("prefab " + root.name + " has no object " + reference);
			if (type == typeof(GameObject) || type == typeof(Object))
				return found.gameObject;
			return found.GetComponent(type) ?? found.gameObject.AddComponent(type);
		}
	}
}
