namespace Drabetia.Dictation.Core.Services.Virtualization
{
  using Drabetia.Dictation.Core.Services.Logging;

  /// <summary>
  /// Writes the virtual channel code's log lines through LogManager.
  /// </summary>
  public static class Logger
  {
    private static ILogger Log
    {
      get { return LogManager.GetLogger(typeof(Logger).Namespace); }
    }

    public static void Debug(string message, params object[] args)
    {
      Log.Debug(message, args);
    }

    public static void Warning(string message, params object[] args)
    {
      Log.Warning(message, args);
    }
  }
}
