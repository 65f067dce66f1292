/// <summary>
/// An empty internal class with no members or behaviour.
/// </summary>
class SplineUtil {
}
