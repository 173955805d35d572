// Stand-in for the attributes of Java.Interop ([JavaTypeParameters] on generic Java members of a
// binding, and [Export] of Mono.Android.Export, which on a device makes a method callable from
// Java by name; here the stand-ins call such methods directly).
using System;

namespace Java.Interop
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute(string[] typeParameters)
		{
			TypeParameters = typeParameters;
		}

		public string[] TypeParameters { get; }
	}

	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false)]
	public class ExportAttribute : Attribute
	{
		public ExportAttribute()
		{
		}

		public ExportAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
