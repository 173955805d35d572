// Stand-in for Android.Runtime.XAPeerMembers of Mono.Android: JniPeerMembers as Xamarin.Android's bindings make them.
using System;
using Java.Interop;

namespace Android.Runtime
{
	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
		{
		}
	}
}
