// Java side of com.telvavo.cameraview.SizeSelectors (stand-in for the Java library): selectors
// that filter and order a list of sizes. Every selector returns the acceptable sizes, best
// first; a combined selector calls the others (a managed one through its proxy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace JavaSide.Cameraview
{
	[JavaClass("com/telvavo/cameraview/SizeSelectors")]
	public class SizeSelectors
	{
		[JavaClass("com/telvavo/cameraview/SizeSelectors$Filter")]
		public interface Filter
		{
			bool accepts(Size size);
		}

		public SizeSelectors()
		{
		}

		sealed class FilterSelector : SizeSelector
		{
			readonly Func<Size, bool> accepts;

			public FilterSelector(Func<Size, bool> accepts)
			{
				this.accepts = accepts;
			}

			public IList select(IList source) => source.Cast<Size>().Where(accepts).Cast<object>().ToList();
		}

		sealed class OrderSelector : SizeSelector
		{
			readonly bool descending;

			public OrderSelector(bool descending)
			{
				this.descending = descending;
			}

			public IList select(IList source)
			{
				var sizes = source.Cast<Size>();
				return (descending ? sizes.OrderByDescending(s => s.Area) : sizes.OrderBy(s => s.Area)).Cast<object>().ToList();
			}
		}

		sealed class AndSelector : SizeSelector
		{
			readonly SizeSelector[] selectors;

			public AndSelector(SizeSelector[] selectors)
			{
				this.selectors = selectors;
			}

			/// <summary>Each selector works on what the previous one kept.</summary>
			public IList select(IList source)
			{
				IList result = source;
				foreach (var s in selectors)
					result = s.select(result) ?? new List<object>();
				return result;
			}
		}

		sealed class OrSelector : SizeSelector
		{
			readonly SizeSelector[] selectors;

			public OrSelector(SizeSelector[] selectors)
			{
				this.selectors = selectors;
			}

			/// <summary>The result of the first selector that keeps anything.</summary>
			public IList select(IList source)
			{
				foreach (var s in selectors)
				{
					var result = s.select(source);
					if (result != null && result.Count > 0)
						return result;
				}
				return new List<object>();
			}
		}

		static SizeSelector[] Check(SizeSelector[] selectors)
		{
			if (selectors == null || selectors.Any(s => s == null))
				throw new Java.Lang.NullPointerException("selectors");
			return selectors;
		}

		public static SizeSelector and(SizeSelector[] selectors) => new AndSelector(Check(selectors));

		public static SizeSelector or(SizeSelector[] selectors) => new OrSelector(Check(selectors));

		public static SizeSelector biggest() => new OrderSelector(true);

		public static SizeSelector smallest() => new OrderSelector(false);

		public static SizeSelector maxWidth(int width) => new FilterSelector(s => s.getWidth() <= width);

		public static SizeSelector minWidth(int width) => new FilterSelector(s => s.getWidth() >= width);

		public static SizeSelector maxHeight(int height) => new FilterSelector(s => s.getHeight() <= height);

		public static SizeSelector minHeight(int height) => new FilterSelector(s => s.getHeight() >= height);

		public static SizeSelector maxArea(int area) => new FilterSelector(s => s.Area <= area);

		public static SizeSelector minArea(int area) => new FilterSelector(s => s.Area >= area);

		/// <summary>Sizes whose width/height is within delta of the ratio's.</summary>
		public static SizeSelector aspectRatio(AspectRatio ratio, float delta)
		{
			if (ratio == null)
				throw new Java.Lang.NullPointerException("ratio");
			float target = ratio.toFloat();
			return new FilterSelector(s => Math.Abs((float)s.getWidth() / s.getHeight() - target) <= delta);
		}

		public static SizeSelector withFilter(Filter filter)
		{
			if (filter == null)
				throw new Java.Lang.NullPointerException("filter");
			return new FilterSelector(filter.accepts);
		}
	}
}
