using System;

/// <summary>
/// Thrown when a second instance of a one-instance class starts; the message names the class.
/// </summary>
public class InstanceCollisionException : Exception
{
	public InstanceCollisionException(string className) : base(className)
	{
	}
}
