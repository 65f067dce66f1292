using SimpleJSON;
using UnityEngine;

/// <summary>
/// Data structure that is deserialized from the json power up data file
/// </summary>
public class PowerUpDataEntry
{
	public string name; // used as identifier for setting values from lookups
	public string displayStringID; // string id
	/// <summary>
	/// Reading a power level past the array's end throws, so each level in use needs a value.
	/// </summary>
	public float[] durationInSec; // indexed by power level
	public float[] bonusSpeed;
	public float[] range;
}
