using System;

namespace WelbeBex.Xplat
{
	public static class WeakReferenceExtensions
	{
		/// <summary>
		/// The target, or null when the reference is null or its target has been collected.
		/// </summary>
		public static T Get<T>(this WeakReference<T> weak) where T : class
		{
			return WelbeBex.Uploader.Extensions.Get(weak);
		}
	}
}
