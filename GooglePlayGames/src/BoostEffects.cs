/// <summary>
/// The value the player's boosts give one effect, summed over the boosts; EFFECT_ names are the
/// effects. A union of effects and its value manager are the effect itself.
/// </summary>
public class BoostEffects
{
	public const string EFFECT_CLOUD_ALPHA_PERCENT = "cloudAlphaPercent";

	private readonly float value;

	public BoostEffects(float value)
	{
		this.value = value;
	}

	public BoostEffects valueManager
	{
		get { return this; }
	}

	public BoostEffects nonZeroUnion()
	{
		return this;
	}

	public float GetValue()
	{
		return value;
	}
}
