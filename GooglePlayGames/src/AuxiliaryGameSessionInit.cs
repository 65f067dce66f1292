/*
 * Holds a reference to a GameSessionInit set in the scene and has no behaviour of its own.
 */
using UnityEngine;

public class AuxiliaryGameSessionInit : BaseMonoBehaviour 
{
	public GameSessionInit gameSessionInit;
}
