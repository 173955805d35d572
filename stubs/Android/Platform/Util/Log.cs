// Stand-in for Android.Util.Log of Mono.Android: the device log, written to standard error as
// "<level>/<tag>: <message>" (the device runner's output stays on standard output).
using System;

namespace Android.Util
{
	public sealed class Log : Java.Lang.Object
	{
		Log()
		{
		}

		static int Write(char level, string tag, string msg)
		{
			Console.Error.WriteLine(level + "/" + tag + ": " + msg);
			return msg?.Length ?? 0;
		}

		public static int Debug(string tag, string msg) => Write('D', tag, msg);
		public static int Info(string tag, string msg) => Write('I', tag, msg);
		public static int Warn(string tag, string msg) => Write('W', tag, msg);
		public static int Error(string tag, string msg) => Write('E', tag, msg);
	}
}
