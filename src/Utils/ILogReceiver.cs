namespace Unity.Reflect.Utils
{
    /// <summary>
    /// Gets every message logged through <see cref="Logger"/> once added with Logger.AddReceiver.
    /// </summary>
    public interface ILogReceiver
    {
        void LogReceived(Logger.Level level, string msg);
    }
}
