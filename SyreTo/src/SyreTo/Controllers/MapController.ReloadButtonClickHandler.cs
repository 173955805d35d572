/*
 * Turns a C# action into an Android click listener so a plain image view can act as the reload
 * button. A null action makes clicks do nothing.
 */
using System;
using Android.Views;

namespace SyreTo.Controllers 
{
  public partial class MapController {
     
    public class ReloadButtonClickHandler : Java.Lang.Object, View.IOnClickListener 
    {
      private Action onClick;
      public ReloadButtonClickHandler(Action onClick) {
          this.onClick = onClick;
      }
      public void OnClick(View v) {
        if (onClick != null) {
          onClick();
        }
      }
    }
  }
}
