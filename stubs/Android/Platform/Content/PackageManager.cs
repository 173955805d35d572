// Stand-in for Android.Content.PM.PackageManager and PackageInfo of Mono.Android: the installed app's
// package, as its manifest (StandIn.Device.ManifestPath) describes it.
using System;
using StandIn;

namespace Android.Content.PM
{
	public class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager();

		PackageManager()
		{
		}

		/// <summary>The app's own package (the only one installed here); NameNotFoundException for any other.</summary>
		public PackageInfo GetPackageInfo(string packageName, [Android.Runtime.GeneratedEnum] PackageInfoFlags flags)
		{
			if (packageName != Device.PackageName)
				throw new NameNotFoundException(packageName);
			return new PackageInfo { PackageName = packageName, VersionName = Device.VersionName, VersionCode = Device.VersionCode };
		}

		public class NameNotFoundException : Android.Util.AndroidException
		{
			public NameNotFoundException(string name) : base(name)
			{
			}
		}
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
		public string VersionName { get; set; }
		public int VersionCode { get; set; }
	}

	[Flags]
	public enum PackageInfoFlags
	{
		Activities = 1,
		MetaData = 128,
	}
}
