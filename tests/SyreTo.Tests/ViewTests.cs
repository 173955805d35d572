// Tests of the view stand-ins: clicks and typing reach the listeners, bitmaps round-trip through
// JPEG, windows lay their views out at the screen size, and property animations end on the main thread.
using System;
using System.IO;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using StandIn;
using Xunit;

namespace SyreTo.Tests
{
	[Collection("Device")]
	public class ViewTests
	{
		sealed class CountingListener : Java.Lang.Object, View.IOnClickListener
		{
			public View Clicked;

			public void OnClick(View v) => Clicked = v;
		}

		[Fact]
		public void PerformClickCallsTheListenerAndTheClickEventReplacesIt()
		{
			var button = new Button(null) { Text = "Next" };
			Assert.False(button.PerformClick());

			var listener = new CountingListener();
			button.SetOnClickListener(listener);
			Assert.True(button.PerformClick());
			Assert.Same(button, listener.Clicked);

			// The event shares the view's one listener slot, as on Android.
			int clicks = 0;
			button.Click += (s, e) => clicks++;
			listener.Clicked = null;
			Assert.True(button.PerformClick());
			Assert.Equal(1, clicks);
			Assert.Null(listener.Clicked);
		}

		[Fact]
		public void TouchUpOnADisabledViewDoesNotClick()
		{
			var view = new View(null);
			int clicks = 0;
			view.Click += (s, e) => clicks++;
			view.Enabled = false;
			Assert.True(view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 1, 1, 0)));
			Assert.True(view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 1, 1, 0)));
			Assert.Equal(0, clicks);
			view.Enabled = true;
			view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 1, 1, 0));
			view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 1, 1, 0));
			Assert.Equal(1, clicks);
		}

		[Fact]
		public void TypingRaisesTextChangedWithTheCounts()
		{
			var field = new EditText(null) { Text = "hail" };
			string seen = null;
			int before = -1, after = -1;
			field.TextChanged += (s, e) =>
			{
				seen = e.Text.ToString();
				before = e.BeforeCount;
				after = e.AfterCount;
			};
			field.Text = "hailstones";
			Assert.Equal("hailstones", seen);
			Assert.Equal(4, before);
			Assert.Equal(10, after);
			Assert.Equal(10, field.SelectionStart);
		}

		[Fact]
		public void SwitchClickTogglesAndTellsTheListener()
		{
			var toggle = new Switch(null);
			bool? told = null;
			toggle.CheckedChange += (s, e) => told = e.IsChecked;
			toggle.PerformClick();
			Assert.True(toggle.Checked);
			Assert.True(told);
			Assert.NotNull(toggle.TrackDrawable);
		}

		[Fact]
		public void JpegRoundTripKeepsTheSizeAndSamplingDividesIt()
		{
			var bitmap = Bitmap.CreateBitmap(64, 48, Bitmap.Config.Argb8888);
			new Canvas(bitmap).DrawColor(Color.Red);
			var stream = new MemoryStream();
			Assert.True(bitmap.Compress(Bitmap.CompressFormat.Jpeg, 90, stream));
			var bytes = stream.ToArray();

			var decoded = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
			Assert.Equal(64, decoded.Width);
			Assert.Equal(48, decoded.Height);
			Assert.True(Color.GetRedComponent(decoded.GetPixel(10, 10)) > 240);

			var bounds = new BitmapFactory.Options { InJustDecodeBounds = true, InSampleSize = 2 };
			Assert.Null(BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, bounds));
			Assert.Equal(32, bounds.OutWidth);
			Assert.Equal("image/jpeg", bounds.OutMimeType);

			Assert.Null(BitmapFactory.DecodeByteArray(new byte[] { 1, 2, 3 }, 0, 3));
			Assert.Throws<Java.Lang.IllegalArgumentException>(() => Bitmap.CreateBitmap(0, 10, Bitmap.Config.Argb8888));
		}

		[Activity]
		public class LayoutActivity : Activity
		{
			public static View Root, Label, Corner;
			public static HorizontalScrollView Scroller;
			public static int Layouts, Scrolls;

			protected override void OnCreate(Android.OS.Bundle savedInstanceState)
			{
				base.OnCreate(savedInstanceState);
				var root = new LinearLayout(this) { Orientation = Orientation.Vertical };
				var label = new TextView(this) { Text = "Hail" };
				root.AddView(label);
				var scroller = new HorizontalScrollView(this);
				scroller.AddView(new View(this), 3000, -1);
				root.AddView(scroller, new LinearLayout.LayoutParams(-1, 0) { Weight = 1 });
				var frame = new FrameLayout(this);
				root.AddView(frame, -1, 300);
				var corner = new View(this);
				frame.AddView(corner, new FrameLayout.LayoutParams(90, 60, GravityFlags.Bottom | GravityFlags.Right));
				SetContentView(root);
				root.ViewTreeObserver.GlobalLayout += (s, e) => Layouts++;
				scroller.ViewTreeObserver.ScrollChanged += (s, e) => Scrolls++;
				(Root, Label, Corner, Scroller, Layouts, Scrolls) = (root, label, corner, scroller, 0, 0);
			}
		}

		[Fact]
		public void ContentIsLaidOutAtScreenSize()
		{
			Device.Reset();
			Device.Launch(typeof(ViewTests).Assembly, typeof(LayoutActivity));
			Assert.True(Device.Idle(TimeSpan.FromSeconds(5)));
			var root = LayoutActivity.Root;
			Assert.Equal(Device.ScreenWidth, root.Width);
			Assert.Equal(Device.ScreenHeight, root.Height);
			// A vertical layout's default params match its width; the label is one line high.
			var label = (TextView)LayoutActivity.Label;
			Assert.Equal(Device.ScreenWidth, label.Width);
			Assert.True(label.LineHeight > 0);
			Assert.Equal(label.LineHeight, label.Height);
			var corner = LayoutActivity.Corner;
			Assert.Equal(Device.ScreenWidth - 90, corner.Left);
			Assert.Equal(Device.ScreenHeight - 60, corner.Top + ((View)corner.Parent).Top);
			Assert.Equal(1, LayoutActivity.Layouts);

			// The weighted scroller takes the height left; scrolls stay within its child's width.
			var scroller = LayoutActivity.Scroller;
			Assert.Equal(Device.ScreenHeight - 300 - label.Height, scroller.Height);
			Device.Run(() => scroller.SmoothScrollTo(1000, 0));
			// The scroll's 250 ms run from its first frame: wait for a frame to have moved it, then out-wait the rest.
			JobTests.Eventually(() => LayoutActivity.Scrolls > 0, "the smooth scroll did not start");
			System.Threading.Thread.Sleep(300);
			Assert.True(Device.Idle(TimeSpan.FromSeconds(5)));
			Assert.Equal(1000, scroller.ScrollX);
			Assert.True(LayoutActivity.Scrolls > 0);
			Device.Run(() => scroller.ScrollTo(99999, 0));
			Assert.Equal(3000 - Device.ScreenWidth, scroller.ScrollX);
		}

		[Fact]
		public void AnimatorEndsOnTheMainThreadUnlessAnotherAnimationTakesOver()
		{
			Device.Reset();
			var view = new View(null);
			bool endedOnMain = false, firstEnded = false;
			Device.Run(() =>
			{
				view.Animate().SetDuration(200).Alpha(0).WithEndAction(new Java.Lang.Runnable(() => firstEnded = true)).Start();
				view.Animate().SetDuration(50).Alpha(0.5f).TranslationX(30).WithEndAction(new Java.Lang.Runnable(() => endedOnMain = Device.IsMainThread)).Start();
			});
			JobTests.Eventually(() => endedOnMain, "the second animation did not end on the main thread");
			// Long enough for the first animation's 200 ms to have passed, had it not been taken over.
			System.Threading.Thread.Sleep(300);
			Assert.True(Device.Idle(TimeSpan.FromSeconds(5)));
			Assert.True(endedOnMain);
			Assert.False(firstEnded);
			Assert.Equal(0.5f, view.Alpha);
			Assert.Equal(30f, view.TranslationX);
		}
	}
}
