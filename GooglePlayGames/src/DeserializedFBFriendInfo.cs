using System.Collections.Generic;

/// <summary>
/// Deserialized friend list container for Facebook
/// </summary>
public class DeserializedFBFriendInfo {
    // ================== PUBLIC MEMBERS ================
    public FBFriend[] data;
    /// <summary>
    /// Paging keys and values stay untyped objects after deserialization.
    /// </summary>
    public Dictionary<object, object> paging;
    // ================== /PUBLIC MEMBERS ================
}
