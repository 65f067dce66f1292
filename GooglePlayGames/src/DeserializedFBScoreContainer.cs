using UnityEngine;

/// <summary>
/// Deserialized score container for Facebook
/// </summary>
public class DeserializedFBScoreContainer {
    // ================== PUBLIC MEMBERS ================
    public FBScore[] data;
    // ================== /PUBLIC MEMBERS ================
}
