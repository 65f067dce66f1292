// Stand-in for the Facebook SDK's FBResult: the answer to a request, an error or a text/texture.
using UnityEngine;

public class FBResult
{
	private readonly string error;

	internal FBResult(string error)
	{
		this.error = error;
	}

	public string Error
	{
		get { return error; }
	}

	public string Text
	{
		get { return null; }
	}

	public Texture2D Texture
	{
		get { return null; }
	}
}
