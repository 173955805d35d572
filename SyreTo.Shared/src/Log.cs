namespace SyreTo
{
	/// <summary>
	/// The app's log, written through Serilog (App sets where it goes).
	/// </summary>
	public static class Log
	{
		public static void Info(string message) => Serilog.Log.Information("{Message:l}", message);

		public static void Debug(string message) => Serilog.Log.Debug("{Message:l}", message);

		public static void Warning(string message) => Serilog.Log.Warning("{Message:l}", message);

		public static void Error(string message) => Serilog.Log.Error("{Message:l}", message);

		public static void Error(string message, System.Exception exception) => Serilog.Log.Error(exception, "{Message:l}", message);
	}
}
