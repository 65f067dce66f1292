/// <summary>
/// The audio part of a game session's start-up settings; it carries nothing yet.
/// </summary>
[System.Serializable]
public class AudioInit
{
}
