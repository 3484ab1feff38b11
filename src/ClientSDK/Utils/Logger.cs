/*
 * Sends plain, warning, error and exception messages through four replaceable static delegates,
 * each of which writes to the console until AssignLogger replaces it.
 */
using System;

namespace ClientSDK.Utils
{
    public class Logger
    {
        public delegate void LogDelegate(string message);
        public delegate void ExceptionLogDelegate(Exception exception);

        private static LogDelegate _logger = message => Console.WriteLine(message);
        private static LogDelegate _warningLogger = message => Console.WriteLine(message);
        private static LogDelegate _errorLogger = message => Console.WriteLine(message);
        private static ExceptionLogDelegate _exceptionLogger = exception => Console.WriteLine(exception.ToString());

        /// <summary>
        /// Replaces all four channels at once; a null argument is stored as given, and calling that
        /// channel later throws.
        /// </summary>
        public static void AssignLogger(LogDelegate logger, LogDelegate warningLogger, LogDelegate errorLogger,
            ExceptionLogDelegate exceptionLogger)
        {
            _logger = logger;
            _warningLogger = warningLogger;
            _errorLogger = errorLogger;
            _exceptionLogger = exceptionLogger;
        }

        public static void DisableLogger()
        {
            // Only the plain channel is silenced, while warnings, errors and exceptions keep their
            // current delegates.
            _logger = message => { };
        }

        public static void Log(object message)
        {
            // ToString runs before the delegate is called, so a null message throws even after
            // DisableLogger.
            _logger(message.ToString());
        }

        public static void LogWarning(object message)
        {
            _warningLogger(message.ToString());
        }

        public static void LogError(object message)
        {
            _errorLogger(message.ToString());
        }

        public static void LogException(Exception exception)
        {
            _exceptionLogger(exception);
        }
    }
}
