using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Unity.Reflect.Utils
{
    /// <summary>
    /// FileLogReceiver is a logger which logs logs into ReflectLogs folder as streams of data. (Doesn't support more than 1 Writer at a time.)
    /// </summary>
    public class FileLogReceiver : ILogReceiver, IDisposable
    {
        readonly string m_FilePath;
        readonly string m_FolderPath;

        bool m_DisposedValue;

        /// <summary>
        /// Creates the Reflect log folder dynamically.
        /// </summary>
        public static string CreateReflectLogFolderPath(string folderName)
        {
            string logFolder = PlatformUtils.GetProgramData() + "/Logs/" + folderName;
            Directory.CreateDirectory(logFolder);
            return logFolder;
        }

        readonly SemaphoreSlim m_Semaphore = new SemaphoreSlim(1, 1);
        readonly ConcurrentQueue<(string msg, Logger.Level level, DateTime timestampUtc)> m_LogQueue = new ConcurrentQueue<(string msg, Logger.Level level, DateTime timestampUtc)>();

        /// <summary>
        /// Creates a text file writer stream for the logs.
        /// </summary>
        public FileLogReceiver(string logFolderPath)
        {
            // The file name has minute precision, so every receiver created in the same minute
            // appends to the same file.
            string timeStampBasedGuid = DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture);

            m_FilePath = logFolderPath + "/" + timeStampBasedGuid + ".log";
            m_FolderPath = logFolderPath;
        }

        void LogWriterRunner()
        {
            try
            {
                // Only one runner drains the queue at a time, since it holds the single semaphore
                // permit until it finishes.
                while (m_LogQueue.TryDequeue(out var log))
                {
                    (string msg, Logger.Level level, DateTime timestampUtc) = log;

                    try
                    {
                        Directory.CreateDirectory(m_FolderPath);
                        // The file is opened and closed for each entry, so other readers can get
                        // at it between writes.
                        using var file = new StreamWriter(m_FilePath, true);
                        var strBuilder = new StringBuilder();
                        strBuilder.Append(timestampUtc.ToString("o", CultureInfo.InvariantCulture));
                        strBuilder.Append(" ");
                        strBuilder.Append(level.ToString().ToUpper(CultureInfo.InvariantCulture));
                        strBuilder.Append(" - ");
                        strBuilder.Append(msg);
                        file.WriteLine(strBuilder.ToString());
                    }
                    catch (IOException)
                    {
                        // On a slower computer it sometimes throws an exception: "The process cannot access the file because it is being used by another process."
                        // Even in a Directory.CreateDirectory loop, it can throw this exception. Hence, using a try-catch to swallow that error.
                    }
                }
            }
            finally
            {
                m_Semaphore.Release();
                // An entry queued after the last TryDequeue but before the release gets a runner
                // here, as no later log call may come.
                if (!m_LogQueue.IsEmpty && m_Semaphore.Wait(0))
                {
                    Task.Run(LogWriterRunner);
                }
            }
        }

        /// <summary>
        /// Function that is called when a log signal is received from the logging system.
        /// </summary>
        public void LogReceived(Logger.Level level, string msg)
        {
            m_LogQueue.Enqueue((msg, level, DateTime.UtcNow));
            // A zero timeout never blocks the logging caller; if a runner holds the permit, it
            // will pick up this entry from the queue.
            if (m_Semaphore.Wait(0))
            {
                Task.Run(LogWriterRunner);
            }
        }

        /// <summary>
        /// Gets the log file content.
        /// </summary>
        public string GetLogFileContent()
        {
            if (File.Exists(m_FilePath))
            {
                return File.ReadAllText(m_FilePath);
            }
            else
            {
                return string.Empty;
            }
        }

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (!m_DisposedValue)
            {
                if (disposing)
                {
                    m_Semaphore.Dispose();
                }
                m_DisposedValue = true;
            }
        }

        /// <summary>
        /// Called when the object is being cleaned up to release resources.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put clean-up code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
