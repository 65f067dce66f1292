/// <summary>
/// The slot a camera state fills; the follow camera keeps at most one active state per flag.
/// </summary>
public enum CamStateFlag
{
	Boss,
	AI
}
