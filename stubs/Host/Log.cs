// Stand-in for the host's log: prints each warning with its values.
using System;
using DeepL.Utilities.Logging;

namespace Host
{
    public class Log : ILogger
    {
        public void Warning(string messageTemplate, params object[] propertyValues)
        {
            Console.WriteLine($"Warning: {messageTemplate} [{string.Join(", ", propertyValues)}]");
        }
    }
}
