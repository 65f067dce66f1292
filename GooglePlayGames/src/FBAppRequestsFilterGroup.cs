using System.Collections.Generic;

/// <summary>
/// Any arbitrary number of groups can be specified. Each group specifies the following keys:
/// Name: The name of the group, used as a temporary identifier for the group
/// Users: The list of user ID's that are part of this group.
/// </summary>
/// <example>
/// 
/// For example:
/// filter = new FBAppRequestsFilterGroup("first_group", new List<string>(){"user_id_1", "user_id_2", "user_id_3"});
/// 
/// </example>
public sealed class FBAppRequestsFilterGroup : Dictionary<string, object> {
    /// <summary>
    /// The list is stored by reference, so later changes to user_ids show in the group; null is
    /// stored as is.
    /// </summary>
    public FBAppRequestsFilterGroup(string name, List<string> user_ids) {
        this.Add("name",  name);
        this.Add("user_ids", user_ids);
    }
}
