using System;
using System.Collections.Generic;

namespace DocuSign.Integration.LorleLia.Installer
{
    /// <summary>
    /// The log of the deployment run: written from the worker thread, read by the processing and results pages
    /// </summary>
    public class ProgressLog
    {
        public enum Status { Information, Warning, Error };

        private static readonly ProgressLog instance = new ProgressLog();

        private readonly List<string> lines = new List<string>();

        public static ProgressLog Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Raised with each new line, on the thread that wrote it
        /// </summary>
        public event Action<string> Written;

        public string Text
        {
            get
            {
                lock (lines)
                {
                    return string.Join(Environment.NewLine, lines);
                }
            }
        }

        public void Write(string message, Status status)
        {
            // Each line is the status name followed by the message, e.g. Write("done",
            // Status.Warning) gives "Warning: done".
            string line = string.Format("{0}: {1}", status, message);
            lock (lines)
            {
                lines.Add(line);
            }
            // Raised after the lock is released, so a handler that waits on a thread reading Text
            // cannot deadlock with this writer.
            Written?.Invoke(line);
        }
    }
}
