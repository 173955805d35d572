// Stand-in for Java.Lang.JavaSystem (java.lang.System) of Mono.Android: the host's clock.
using System;

namespace Java.Lang
{
	public sealed class JavaSystem : Java.Lang.Object
	{
		JavaSystem()
		{
		}

		/// <summary>Milliseconds since 1970 UTC.</summary>
		public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}
}
