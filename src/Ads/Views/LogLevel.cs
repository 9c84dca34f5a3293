namespace Evmera.Ads.Views
{
    /// <summary>
    /// Severity of a log entry sent to the server, lowest first.
    /// </summary>
    internal enum LogLevel
    {
        DEBUG,
        INFO,
        WARN,
        ERROR
    }
}
