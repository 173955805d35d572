// Stand-in for Android.Content.ComponentName of Mono.Android: names a component (a class) of a package.
using System;
using Android.Runtime;

namespace Android.Content
{
	public sealed class ComponentName : Java.Lang.Object
	{
		public ComponentName(string pkg, string cls)
		{
			PackageName = pkg;
			ClassName = cls;
		}

		public ComponentName(Context pkg, Type cls)
		{
			PackageName = pkg?.PackageName ?? StandIn.Device.PackageName;
			ClassName = cls.FullName;
			Type = cls;
		}

		public string PackageName { get; }
		public string ClassName { get; }

		/// <summary>The managed class named, when it is known.</summary>
		internal Type Type { get; }

		public override string ToString() => "ComponentInfo{" + PackageName + "/" + ClassName + "}";
	}
}
