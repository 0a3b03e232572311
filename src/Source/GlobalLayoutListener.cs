/*
 * Adapts a C# delegate to Android's global layout listener, invoking it on each layout pass.
 */
using System;
using Android.Views;

namespace EFBHD {
	class GlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener {
		Action on_global_layout;
	
		public GlobalLayoutListener (Action onGlobalLayout)
		{
			on_global_layout = onGlobalLayout;
		}
	
		public void OnGlobalLayout () {
			on_global_layout();
		}
	}
}
