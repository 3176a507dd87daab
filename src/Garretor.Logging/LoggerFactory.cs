using System;
using Microsoft.Extensions.Logging;

namespace Garretor.Logging
{
    /// <summary>
    /// The program's loggers: each entry is one line on standard error.
    /// </summary>
    public class LoggerFactory : ILoggerFactory
    {
        public static ILoggerFactory Instance { get; } = new LoggerFactory();

        public ILogger CreateLogger(string categoryName)
        {
            return new StandardErrorLogger(categoryName);
        }

        public void AddProvider(ILoggerProvider provider)
        {
            throw new NotSupportedException("Entries are written to standard error only.");
        }

        public void Dispose()
        {
            // Standard error stays open for the whole process, so there is nothing to release.
        }
    }
}
