using UnityEngine;

/// <summary>
/// A Friend in any social network. Contains data about that friend (if it's been loaded) and prepared status messages for viewing.
/// </summary>
public class Friend
{
    /// <summary>
    /// These fields are set only through the constructor and SetStatus. image stays null when none
    /// is passed.
    /// </summary>
    private string name;
    private string id;
    private string status;
    private Texture2D image;

    /// <summary>
    /// Friend constructor
    /// </summary>
    /// 
    /// <param name="name">
    /// The name of this friend.
    /// </param>
    /// 
    /// <param name="id">
    /// An ID uniquely identifying this friend.
    /// </param>
    /// 
    /// <param name="image">
    /// The image associated with this friend.
    /// </param>
    public Friend(string name, string id, Texture2D image = null)
    {
        this.name = name;
        this.id = id;
        this.image = image;
    }

    /// <summary>
    /// Sets the friend's status on the network.
    /// </summary>
    /// 
    /// <param name="status">
    /// The player status on this network.
    /// </param>
    public void SetStatus(string status)
    {
        this.status = status;
    }
}
