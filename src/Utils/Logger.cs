using System;
using System.Linq;

namespace Unity.Reflect.Utils
{
    /// <summary>
    /// The library's log. Each message goes, with its level, to every added receiver, on the
    /// calling thread; with no receiver it is dropped.
    /// </summary>
    public static class Logger
    {
        public enum Level
        {
            Trace,
            Debug,
            Info,
            Warn,
            Error,
            Fatal
        }

        static readonly object s_Lock = new object();
        static ILogReceiver[] s_Receivers = Array.Empty<ILogReceiver>();

        public static void AddReceiver(ILogReceiver receiver)
        {
            lock (s_Lock)
            {
                s_Receivers = s_Receivers.Append(receiver).ToArray();
            }
        }

        public static void RemoveReceiver(ILogReceiver receiver)
        {
            lock (s_Lock)
            {
                s_Receivers = s_Receivers.Where(r => r != receiver).ToArray();
            }
        }

        public static void Trace(string msg) => Log(Level.Trace, msg);
        public static void Debug(string msg) => Log(Level.Debug, msg);
        public static void Info(string msg) => Log(Level.Info, msg);
        public static void Warn(string msg) => Log(Level.Warn, msg);
        public static void Error(string msg) => Log(Level.Error, msg);
        public static void Fatal(string msg) => Log(Level.Fatal, msg);

        static void Log(Level level, string msg)
        {
            // The array is replaced, never changed, so this loop needs no lock.
            foreach (var receiver in s_Receivers)
            {
                receiver.LogReceived(level, msg);
            }
        }
    }
}
