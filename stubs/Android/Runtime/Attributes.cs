// Stand-in for the attributes of Android.Runtime in Mono.Android ([Register], [GeneratedEnum]),
// plus [JavaClass], which marks the C# classes that play the Java side here.
using System;

namespace Android.Runtime
{
	/// <summary>Names the Java class, method or field a managed member binds (and the connector
	/// that hands Java calls of an overridden member to its n_ handler).</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Constructor | AttributeTargets.Method
		| AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name)
		{
			Name = name;
		}

		public RegisterAttribute(string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	/// <summary>Marks a C# class or interface as the Java side of a Java type (the class name in
	/// JNI form, e.g. "com/telvavo/cameraview/Size"). Its Java superclass is the nearest base with
	/// this attribute, else <see cref="Extends"/>; its Java interfaces are the C# interfaces it
	/// implements that carry this attribute.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
	public sealed class JavaClassAttribute : Attribute
	{
		public JavaClassAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
		/// <summary>Java superclass when the C# base class is not itself a Java-side class.</summary>
		public string Extends { get; set; }
	}
}
