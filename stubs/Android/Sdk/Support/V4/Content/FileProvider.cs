// Stand-in for Android.Support.V4.Content.FileProvider (Android support library): gives a
// content:// URI for a file inside a folder the app's provider shares. The provider is found by
// its authority in the app's manifest; its folders come from the paths XML its meta-data names.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;

namespace Android.Support.V4.Content
{
	public class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
		{
			var path = Path.GetFullPath(file.AbsolutePath);
			string bestName = null, bestRoot = null;
			foreach (var (name, root) in Roots(context, authority))
			{
				// The longest folder that holds the file wins.
				var full = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar);
				if ((path == full || path.StartsWith(full + Path.DirectorySeparatorChar)) && (bestRoot == null || full.Length > bestRoot.Length))
				{
					bestName = name;
					bestRoot = full;
				}
			}
			if (bestRoot == null)
				throw new Java.Lang.IllegalArgumentException("Failed to find configured root that contains " + path);
			var relative = path.Length == bestRoot.Length ? "" : path.Substring(bestRoot.Length + 1);
			var encoded = string.Join("/", relative.Split(Path.DirectorySeparatorChar).Select(Uri.EscapeDataString));
			return Android.Net.Uri.Parse("content://" + authority + "/" + Uri.EscapeDataString(bestName) + "/" + encoded);
		}

		/// <summary>
		/// The named folders of the provider with that authority. The device has no external
		/// storage, so only the app's files and cache folders (files-path, cache-path) are shared.
		/// </summary>
		static (string name, string root)[] Roots(Context context, string authority)
		{
			var androidNs = StandIn.Device.AndroidNs;
			var provider = StandIn.Device.Manifest?.Descendants("provider").FirstOrDefault(p => ((string)p.Attribute(androidNs + "authorities") ?? "").Split(';').Contains(authority));
			var resource = (string)provider?.Elements("meta-data")
				.FirstOrDefault(m => (string)m.Attribute(androidNs + "name") == "android.support.FILE_PROVIDER_PATHS")
				?.Attribute(androidNs + "resource");
			if (resource == null || !resource.StartsWith("@xml/"))
				throw new Java.Lang.IllegalArgumentException("Couldn't find meta-data for provider with authority " + authority);
			var xml = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "xml", resource.Substring(5) + ".xml"));
			return xml.Root.Elements()
				.Select(e => (name: (string)e.Attribute("name"), tag: e.Name.LocalName, path: (string)e.Attribute("path") ?? ""))
				.Where(e => e.tag == "files-path" || e.tag == "cache-path")
				.Select(e => (e.name, Path.Combine((e.tag == "files-path" ? context.FilesDir : context.CacheDir).AbsolutePath, e.path)))
				.ToArray();
		}
	}
}
