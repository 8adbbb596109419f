using System;

namespace Valtanix
{
    /// <summary>
    /// Writes errors and warnings to standard error.
    /// </summary>
    public static class Log
    {
        public static void Error(string message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void ErrorFormat(string format, params object[] args)
        {
            Error(string.Format(format, args));
        }

        public static void Warning(string message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void WarningFormat(string format, params object[] args)
        {
            Warning(string.Format(format, args));
        }
    }
}
