/*
 * Logs a warning from a message template and its property values.
 */
namespace DeepL.Utilities.Logging
{
    public interface ILogger
    {
        void Warning(string messageTemplate, params object[] propertyValues);
    }
}
