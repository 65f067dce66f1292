/*
 * Lets DebugLogger rewrite a message's text, given its key, before output.
 */
namespace FathomUtils
{
    public interface ILogFormatter
    {
        string FormatText(string key, string textInput);

    }
}
