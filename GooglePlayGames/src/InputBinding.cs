/// <summary>
/// Input actions a button can be mapped to besides being clicked.
/// </summary>
public enum InputBinding
{
	Confirm
}
