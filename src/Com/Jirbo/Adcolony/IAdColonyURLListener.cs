/*
 * Binds the SDK's URL-listener Java interface to C# in both directions. When Java calls a listener
 * written in C#, the native callback from GetOnAdColonyURL_Ljava_lang_String_Handler reaches
 * n_OnAdColonyURL_Ljava_lang_String_. That method finds the managed object for the Java handle,
 * converts the Java string and calls OnAdColonyURL. When C# holds a Java implementation, the
 * invoker makes the call through JNI. The implementor is a Java-visible listener that raises its
 * Handler delegate with a sender and AdColonyURLEventArgs, and __IsEmpty reports when no handler
 * is left.
 */
using System;
using Android.Runtime;

namespace Com.Jirbo.Adcolony {
	[Register ("com/jirbo/adcolony/AdColonyURLListener", "", "Com.Jirbo.Adcolony.IAdColonyURLListenerInvoker")]
	public partial interface IAdColonyURLListener : IJavaObject {
		[Register ("onAdColonyURL", "(Ljava/lang/String;)V", "GetOnAdColonyURL_Ljava_lang_String_Handler:Com.Jirbo.Adcolony.IAdColonyURLListenerInvoker, AdColony")]
		void OnAdColonyURL (string p0);
	}

	[global::Android.Runtime.Register ("com/jirbo/adcolony/AdColonyURLListener", DoNotGenerateAcw=true)]
	internal class IAdColonyURLListenerInvoker : global::Java.Lang.Object, IAdColonyURLListener {
		static IntPtr java_class_ref;
		static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/jirbo/adcolony/AdColonyURLListener", ref java_class_ref); }
		}

		public IAdColonyURLListenerInvoker (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
		}

		static Delegate cb_onAdColonyURL_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnAdColonyURL_Ljava_lang_String_Handler ()
		{
			// The delegate is created once and kept in a static field, so every registration
			// reuses it and it stays reachable while Java may call it.
			if (cb_onAdColonyURL_Ljava_lang_String_ == null)
				cb_onAdColonyURL_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAdColonyURL_Ljava_lang_String_);
			return cb_onAdColonyURL_Ljava_lang_String_;
		}

		static void n_OnAdColonyURL_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Jirbo.Adcolony.IAdColonyURLListener __this = global::Java.Lang.Object.GetObject<Com.Jirbo.Adcolony.IAdColonyURLListener> (native__this, JniHandleOwnership.DoNotTransfer);
			// With DoNotTransfer the string's local reference stays owned by the JNI call and is
			// not released here.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAdColonyURL (p0);
		}
#pragma warning restore 0169

		IntPtr id_onAdColonyURL_Ljava_lang_String_;
		public unsafe void OnAdColonyURL (string p0)
		{
			// The method ID is looked up on the first call and cached per invoker instance.
			if (id_onAdColonyURL_Ljava_lang_String_ == IntPtr.Zero)
				id_onAdColonyURL_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onAdColonyURL", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (Handle, id_onAdColonyURL_Ljava_lang_String_, new JValue (native_p0));
			// The Java string from NewString is a local reference, and deleting it right after the
			// call keeps repeated calls from filling the local reference table.
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	public partial class AdColonyURLEventArgs : global::System.EventArgs {
		public AdColonyURLEventArgs (string p0)
		{
			this.p0 = p0;
		}

		string p0;
		public string P0 {
			get { return p0; }
		}
	}

	[global::Android.Runtime.Register ("mono/com/jirbo/adcolony/AdColonyURLListenerImplementor")]
	internal sealed partial class IAdColonyURLListenerImplementor : global::Java.Lang.Object, IAdColonyURLListener {
		object sender;

		public IAdColonyURLListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.CreateInstance ("mono/com/jirbo/adcolony/AdColonyURLListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			this.sender = sender;
		}

#pragma warning disable 0649
		public EventHandler<AdColonyURLEventArgs> Handler;
#pragma warning restore 0649

		public void OnAdColonyURL (string p0)
		{
			// Copying the delegate to a local first means a handler removed between the null check
			// and the call cannot lead to a call on null.
			var __h = Handler;
			if (__h != null)
				__h (sender, new AdColonyURLEventArgs (p0));
		}

		internal static bool __IsEmpty (IAdColonyURLListenerImplementor value)
		{
			// True when no handler is attached, i.e. nothing would receive the URL.
			return value.Handler == null;
		}
	}
}
