using UnityEngine;

/// <summary>
/// The scene of a game being played, built from its schema.
/// </summary>
public class TetraGameScene : MonoBehaviour
{
	public TetraGameSchema Schema = new TetraGameSchema();

	public TetraGameSchema GetSchema()
	{
		return Schema;
	}
}
