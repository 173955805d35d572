// Stand-in for Android.Widget.ProgressBar of Mono.Android: an indeterminate spinner or a bar with
// a progress value; nothing is drawn.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public class ProgressBar : View
	{
		int progress;

		public ProgressBar(Context context)
			: base(context)
		{
			// Android's default (medium) spinner is 48dp square.
			SetMinimumWidth((int)(48 * StandIn.Device.Density));
			SetMinimumHeight((int)(48 * StandIn.Device.Density));
		}

		protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public bool Indeterminate { get; set; }

		public int Max { get; set; } = 100;

		/// <summary>Kept within 0..Max; ignored while indeterminate, as on Android.</summary>
		public int Progress
		{
			get => progress;
			set
			{
				if (!Indeterminate)
					progress = Math.Clamp(value, 0, Max);
			}
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
			=> SetMeasuredDimension(ResolveSize(SuggestedMinimumWidth + PaddingLeft + PaddingRight, widthMeasureSpec),
				ResolveSize(SuggestedMinimumHeight + PaddingTop + PaddingBottom, heightMeasureSpec));
	}
}
