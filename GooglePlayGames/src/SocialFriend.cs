using UnityEngine;

/// <summary>
/// A friend from a social network (Facebook, Game Center): name, id, picture and score. Each
/// network loads the picture and the score its own way.
/// </summary>
public abstract class SocialFriend
{
	public string name;
	public string id;
	public Texture2D image;
	public int score;
	public string scoreFormat;

	public SocialFriend()
	{
	}

	public SocialFriend(string name, string id, Texture2D image = null)
	{
		this.name = name;
		this.id = id;
		this.image = image;
	}

	public abstract void LoadScore();

	public abstract void LoadProfilePicture();
}
