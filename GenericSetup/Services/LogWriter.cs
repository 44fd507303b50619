using System;
using System.IO;
using GenericSetup.EventHandlers;

namespace GenericSetup.Services
{
    /// <summary>
    /// Appends lines to the setup's log file.
    /// </summary>
    public class LogWriter
    {
        private readonly string _path;

        /// <summary>
        /// A relative path is taken from the executable's folder.
        /// </summary>
        public LogWriter(string logFile)
        {
            _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, EnvironmentHelper.ExpandEnvironmentVariables(logFile));
        }

        public void Info(string text)
        {
            Write("INFO", text);
        }

        public void Error(string text)
        {
            Write("ERROR", text);
        }

        private void Write(string level, string text)
        {
            File.AppendAllText(_path, $"{DateTime.Now:s} {level} {text}{Environment.NewLine}");
        }
    }
}
