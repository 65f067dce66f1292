// Stand-in for Unity's renderers, materials, shaders, meshes and textures: they keep their state and draw nothing.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material[] materialArray;
		// The renderer that made materialArray; boxed so that Instantiate, which copies fields and
		// remaps references to copied objects, leaves it naming the original.
		private System.Tuple<Renderer> materialOwner;

		public bool enabled { get; set; } = true;

		// Nothing is drawn, so the bounds are an empty box at the object's position.
		public Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}

		// As in Unity, this renderer gets its own copies of its materials when first read (a copy
		// made by Instantiate copies them again); one default material if it had none.
		public Material[] materials
		{
			get
			{
				if (materialOwner == null || !ReferenceEquals(materialOwner.Item1, this))
				{
					Material[] source = materialArray ?? new[] { new Material(Shader.Find("Diffuse")) };
					materialArray = System.Array.ConvertAll(source, m => m == null ? null : new Material(m));
					materialOwner = System.Tuple.Create(this);
				}
				return (Material[])materialArray.Clone();
			}
		}

		public Material material
		{
			get { return materials[0]; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		public Shader shader { get; set; }

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			shader = source.shader;
			properties = new Dictionary<string, object>(source.properties);
			name = source.name;
		}

		public Color color
		{
			get { object c; return properties.TryGetValue("_Color", out c) ? (Color)c : Color.white; }
			set { properties["_Color"] = value; }
		}

		public bool HasProperty(string propertyName)
		{
			return properties.ContainsKey(propertyName);
		}

		public void SetFloat(string propertyName, float value)
		{
			properties[propertyName] = value;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			properties[propertyName + "_Offset"] = offset;
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			properties[propertyName + "_Scale"] = scale;
		}
	}

	public class Shader : Object
	{
		private static readonly Dictionary<string, float> globalFloats = new Dictionary<string, float>();

		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}

		public static void SetGlobalFloat(string propertyName, float value)
		{
			globalFloats[propertyName] = value;
		}
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		// Nothing is drawn, so there are no screen pixels to read and none to upload.
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}

		// A valid PNG of the texture's size; its pixels are all transparent black, as nothing is drawn.
		public byte[] EncodeToPNG()
		{
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new byte[13];
			PutInt(header, 0, width);
			PutInt(header, 4, height);
			header[8] = 8;
			header[9] = 6;
			WriteChunk(png, "IHDR", header);
			var pixels = new MemoryStream();
			using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
				for (int y = 0; y < height; y++)
					z.Write(new byte[1 + width * 4], 0, 1 + width * 4);
			WriteChunk(png, "IDAT", pixels.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		private static void PutInt(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		private static void WriteChunk(Stream s, string type, byte[] data)
		{
			var chunk = new byte[data.Length + 12];
			PutInt(chunk, 0, data.Length);
			for (int i = 0; i < 4; i++)
				chunk[4 + i] = (byte)type[i];
			data.CopyTo(chunk, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < data.Length + 8; i++)
			{
				crc ^= chunk[i];
				for (int k = 0; k < 8; k++)
					crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
			}
			PutInt(chunk, data.Length + 8, (int)~crc);
			s.Write(chunk, 0, chunk.Length);
		}
	}

	public enum TextureFormat
	{
		RGB24 = 3,
		ARGB32 = 5
	}

	public class RenderTexture : Texture
	{
	}

	public class Mesh : Object
	{
	}

	public class MeshFilter : Component
	{
	}
}
