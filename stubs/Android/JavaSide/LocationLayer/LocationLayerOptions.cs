// Java side of com.mapbox.mapboxsdk.plugins.locationlayer.LocationLayerOptions (stand-in for the
// Java plugin): the layer's immutable options and their builder. A style resource's attributes
// cannot be read here (the platform stand-in has no themes), so createFromAttributes gives the
// defaults that the plugin's own style sets.
using Android.Content;
using Android.Runtime;

namespace JavaSide.LocationLayer
{
	[JavaClass("com/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions")]
	public sealed class LocationLayerOptions
	{
		const float DefaultAccuracyAlpha = 0.15f;
		const int DefaultAccuracyColor = unchecked((int)0xFF4A90E2);
		const long DefaultStaleStateTimeout = 30000;

		readonly float alpha;
		readonly int color;
		readonly bool staleEnabled;
		readonly long staleTimeout;

		LocationLayerOptions(Builder builder)
		{
			alpha = builder.alpha;
			color = builder.color;
			staleEnabled = builder.staleEnabled;
			staleTimeout = builder.staleTimeout;
		}

		public static LocationLayerOptions createFromAttributes(Context context, int styleRes)
		{
			return builder(context).build();
		}

		/// <summary>
		/// The context is not used here, and every builder starts from the same fixed defaults. The
		/// plugin's own builder(context) reads its defaults from the plugin's default style through
		/// the context.
		/// </summary>
		public static Builder builder(Context context)
		{
			return new Builder();
		}

		public float accuracyAlpha() => alpha;

		public int accuracyColor() => color;

		public bool enableStaleState() => staleEnabled;

		public long staleStateTimeout() => staleTimeout;

		public Builder toBuilder()
		{
			return new Builder
			{
				alpha = alpha,
				color = color,
				staleEnabled = staleEnabled,
				staleTimeout = staleTimeout,
			};
		}

		[JavaClass("com/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder")]
		public sealed class Builder
		{
			internal float alpha = DefaultAccuracyAlpha;
			internal int color = DefaultAccuracyColor;
			internal bool staleEnabled = true;
			internal long staleTimeout = DefaultStaleStateTimeout;

			public Builder accuracyAlpha(float accuracyAlpha)
			{
				alpha = accuracyAlpha;
				return this;
			}

			public Builder accuracyColor(int accuracyColor)
			{
				color = accuracyColor;
				return this;
			}

			public Builder enableStaleState(bool enabled)
			{
				staleEnabled = enabled;
				return this;
			}

			public Builder staleStateTimeout(long timeout)
			{
				staleTimeout = timeout;
				return this;
			}

			public LocationLayerOptions build()
			{
				return new LocationLayerOptions(this);
			}
		}
	}
}
