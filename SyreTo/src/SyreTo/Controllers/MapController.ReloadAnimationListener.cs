/*
 * Runs a stored action when an Android view animation ends and ignores start and repeat.
 * MapController uses it to chain each reload-button turn into the next; a null action makes the
 * end do nothing.
 */
using System;
using Android.Views.Animations;

namespace SyreTo.Controllers 
{
  public partial class MapController {
     
    public class ReloadAnimationListener : Java.Lang.Object, Animation.IAnimationListener {
      private Action completion;

      public ReloadAnimationListener(Action completion) {
          this.completion = completion;
      }

      public void OnAnimationEnd(Animation animation) {
          if (completion != null) {
            completion();
          }
      }

      public void OnAnimationRepeat(Animation animation) { }

      public void OnAnimationStart(Animation animation) { }
    }
  }
}
