// Stand-in for Android.Content.Res.Resources and AssetManager of Mono.Android: the
// screen's metrics, and the app's resources found by the ids of its generated Resource class
// (nested Drawable, Mipmap, Xml, String... classes of Device.AppAssembly) in the Resources/ and
// Assets/ folders copied beside the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Util;
using StandIn;

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources();

		/// <summary>The system's resources (screen metrics), available without an app.</summary>
		public static Resources System => Instance;

		Resources()
		{
		}

		public DisplayMetrics DisplayMetrics
		{
			get
			{
				var metrics = new DisplayMetrics();
				metrics.SetToDevice();
				return metrics;
			}
		}

		/// <summary>The id the app's Resource class gives `name` of `defType` ("drawable", "mipmap"...);
		/// 0 when there is none.</summary>
		public int GetIdentifier(string name, string defType, string defPackage)
		{
			var nested = ResourceClass(defType);
			var field = nested?.GetField(name, BindingFlags.Public | BindingFlags.Static);
			return field?.GetValue(null) is int id ? id : 0;
		}

		/// <summary>The file of a resource id: Resources/&lt;type&gt;/&lt;name&gt;.&lt;ext&gt; beside the app
		/// (first file with that name), for decoders of drawables and xml.</summary>
		internal static string FilePath(int resid)
		{
			var (type, name) = Find(resid);
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources", type);
			var file = Directory.Exists(dir)
				? Directory.EnumerateFiles(dir, name + ".*").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault()
				: null;
			return file ?? throw new NotFoundException("Resource file of " + type + "/" + name + " not found in " + dir);
		}

		/// <summary>The app's generated Resource class; null without an app.</summary>
		static Type AppResourceClass() => Device.AppAssembly?.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested);

		static Type ResourceClass(string type)
		{
			var resource = AppResourceClass();
			var nestedName = char.ToUpperInvariant(type[0]) + type.Substring(1);
			return resource?.GetNestedType(nestedName, BindingFlags.Public);
		}

		static (string Type, string Name) Find(int resid)
		{
			var resource = AppResourceClass();
			if (resource != null)
				foreach (var nested in resource.GetNestedTypes(BindingFlags.Public))
					foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
						if (f.FieldType == typeof(int) && (int)f.GetValue(null) == resid)
							return (nested.Name.ToLowerInvariant(), f.Name);
			throw new NotFoundException("Resource ID #0x" + resid.ToString("x"));
		}

		public class NotFoundException : Android.Util.AndroidRuntimeException
		{
			public NotFoundException(string name) : base(name)
			{
			}
		}
	}

	/// <summary>The app's Assets folder (copied beside the app).</summary>
	public sealed class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Instance = new AssetManager();

		AssetManager()
		{
		}

		internal static string Root => Path.Combine(AppContext.BaseDirectory, "Assets");

		/// <summary>The asset's full path on the host (for Typeface.CreateFromAsset).</summary>
		internal static string FullPath(string fileName) => Path.Combine(Root, fileName);
	}
}
