/*
 * Implements ILogger by writing each entry as one line on Console.Error; LoggerFactory creates one
 * per category name.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Garretor.Logging
{
    /// <summary>
    /// Writes time, level, category and message of each entry as one line.
    /// </summary>
    public class StandardErrorLogger : ILogger
    {
        private readonly string _category;

        public StandardErrorLogger(string category)
        {
            _category = category;
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            // Scopes are not kept: callers get null, and a using statement accepts null.
            return null;
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            // Every level except None is written; there is no minimum level.
            return logLevel != LogLevel.None;
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel)) return;
            // Writes the local time to the millisecond, the level name, the category, and then the
            // formatter's text. The exception appears only if the formatter puts it in.
            Console.Error.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {logLevel} {_category}: {formatter(state, exception)}");
        }
    }
}
