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
			T target = null;
			weak?.TryGetTarget(out target);
			return target;
		}
	}
}
