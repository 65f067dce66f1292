/*
 * Decides per key whether DebugLogger shows a message; false suppresses it.
 */
namespace FathomUtils
{
    public interface ILogFilter
    {
        bool CanDisplay(string key);
    }
}
