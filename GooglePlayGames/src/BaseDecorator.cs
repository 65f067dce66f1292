using UnityEngine;

/// <summary>
/// Base of the decorators that show one visual per state of a button.
/// </summary>
public abstract class BaseDecorator : MonoBehaviour
{
	public enum DecoratorStateNames
	{
		STANDARD,
		SELECTED
	}
}
