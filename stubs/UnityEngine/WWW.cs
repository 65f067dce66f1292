// Stand-in for UnityEngine.WWW and WWWForm with no network: a file:// URL reads the file, any
// other URL answers with an error.
using System;
using System.IO;

namespace UnityEngine
{
	public class WWW
	{
		private readonly byte[] data;
		public readonly string error;

		public WWW(string url) : this(url, (WWWForm)null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
					data = File.ReadAllBytes(uri.LocalPath);
				else
					error = "Could not resolve host: " + uri.Host;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public bool isDone
		{
			get { return true; }
		}

		public string text
		{
			get { return data == null ? "" : System.Text.Encoding.UTF8.GetString(data); }
		}

		public Texture2D texture
		{
			get { return new Texture2D(2, 2, TextureFormat.ARGB32, false); }
		}

		public AssetBundle assetBundle
		{
			get { return data == null ? null : new AssetBundle(); }
		}

		// Gives the texture the size of the PNG downloaded; its pixels are not kept, as nothing is drawn.
		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				tex.width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				tex.height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
		}

	}

	// The fields a form is sent with; nothing is sent here.
	public class WWWForm
	{
		private readonly System.Collections.Generic.Dictionary<string, string> fields = new System.Collections.Generic.Dictionary<string, string>();

		public void AddField(string fieldName, string value)
		{
			fields[fieldName] = value;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone = true;
	}

	// An asset bundle holds no assets here: every load answers with nothing.
	public class AssetBundle : Object
	{
		public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
		{
			return new AssetBundle();
		}

		public Object[] LoadAll(Type type)
		{
			return new Object[0];
		}
	}
}
