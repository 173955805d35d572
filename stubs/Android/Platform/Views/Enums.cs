// Stand-in for the view enums of Mono.Android (ViewStates, GravityFlags, SoftInput, MeasureSpecMode...), with Android's values.
using System;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0,
		CenterHorizontal = 1,
		Left = 3,
		Right = 5,
		FillHorizontal = 7,
		HorizontalGravityMask = 7,
		CenterVertical = 16,
		Top = 48,
		Bottom = 80,
		FillVertical = 112,
		VerticalGravityMask = 112,
		Center = 17,
		Fill = 119,
		Start = 8388611,
		End = 8388613,
	}

	[Flags]
	public enum SoftInput
	{
		StateUnspecified = 0,
		StateHidden = 2,
		StateAlwaysHidden = 3,
		StateVisible = 4,
		AdjustUnspecified = 0,
		AdjustResize = 16,
		AdjustPan = 32,
		AdjustNothing = 48,
	}

	public enum MeasureSpecMode
	{
		Unspecified = 0,
		Exactly = 1073741824,
		AtMost = -2147483648,
	}
}
