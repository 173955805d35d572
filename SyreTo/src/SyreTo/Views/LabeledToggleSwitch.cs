/*
 * Builds one horizontal row with a title label filling the left and a toggle switch at the right.
 * It passes the switch's On value and ValueChanged event through, so callers need not reach into
 * the switch.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using static WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace SyreTo.Views
{
    public class LabeledToggleSwitch : XContainerView
    {
        public XLabel titleLabel;
        public XToggleSwitch toggleSwitch;
        private LinearLayout contentStack;

        /// <summary>
        /// These accessors forward to toggleSwitch, which exists only after CreateSubviews has run
        /// in the constructor.
        /// </summary>
        public event EventHandler<ToggleSwitchValueChangedEventArgs> ValueChanged
        {
            add => toggleSwitch.ValueChanged += value;
            remove => toggleSwitch.ValueChanged -= value;
        }

        public bool On
        {
            get => toggleSwitch.On;
            set => toggleSwitch.On = value;
        }

        private void CreateSubviews()
        {
            titleLabel = this.CreateView<XLabel>(view =>
            {
                view.TextColour = BrandColour.LightestText;
                view.Font = BrandFont.GillSansRegular(16);
            });

            toggleSwitch = this.CreateView<XToggleSwitch>(view =>
            {
             
            });
        }
        
        public LabeledToggleSwitch(Context context)
            : base(context)
        {
            CreateSubviews();

            contentStack = new LinearLayout(context);
            // A LayoutTransition makes the row animate when children are added, removed, shown or
            // hidden.
            contentStack.LayoutTransition = new Android.Animation.LayoutTransition();
            contentStack.Orientation = Android.Widget.Orientation.Horizontal;
            contentStack.SetGravity(GravityFlags.CenterVertical);
            
            // SrcIn tinting replaces the track drawable's colours with white while keeping its
            // shape.
            toggleSwitch.TrackDrawable.SetColorFilter(Android.Graphics.Color.White, Android.Graphics.PorterDuff.Mode.SrcIn);
            
            // Zero width plus weight 1 gives the label all the width the switch does not use,
            // which pushes the switch to the right edge.
            contentStack.AddView(titleLabel, 0, LayoutParams.WrapContent, 1.0f, layout =>
            {
                layout.RightMargin = Constants.Padding;
            });
            contentStack.AddView(toggleSwitch, LayoutParams.WrapContent, LayoutParams.WrapContent, layout =>
            {
            });

            AddView(contentStack, LayoutParams.MatchParent, LayoutParams.WrapContent, layout => { });
        }
    }
}
