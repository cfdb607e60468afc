// Stand-in for the managed Android classes of Mono.Android that the binding and an app use:
// Activity, View and Canvas, each a peer of its Java-side class in Java.cs.
using System;
using Android.Runtime;

namespace Android.App {
	[Register ("android/app/Activity", DoNotGenerateAcw=true)]
	public class Activity : Java.Lang.Object {
		static IntPtr java_class_handle, id_setContentView;

		public Activity () { }

		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public void SetContentView (Android.Views.View view)
		{
			if (id_setContentView == IntPtr.Zero)
				id_setContentView = JNIEnv.GetMethodID (JNIEnv.FindClass ("android/app/Activity", ref java_class_handle), "setContentView", "(Landroid/view/View;)V");
			JNIEnv.CallVoidMethod (Handle, id_setContentView, new JValue (view));
		}
	}
}

namespace Android.Views {
	[Register ("android/view/View", DoNotGenerateAcw=true)]
	public class View : Java.Lang.Object {
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Graphics {
	[Register ("android/graphics/Canvas", DoNotGenerateAcw=true)]
	public class Canvas : Java.Lang.Object {
		public Canvas () { }

		protected Canvas (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
