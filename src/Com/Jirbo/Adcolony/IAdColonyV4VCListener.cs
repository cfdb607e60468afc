/*
 * Binds the SDK's reward-listener Java interface, whose callback carries a success flag, a
 * currency name and an amount, to C# in both directions. Java calls into C# through the native
 * callback from GetOnAdColonyV4VC_ZLjava_lang_String_IHandler. That reaches
 * n_OnAdColonyV4VC_ZLjava_lang_String_I, which finds the managed listener for the Java handle and
 * forwards the three values. C# calls a Java implementation through the invoker, which marshals
 * the arguments by JNI. The implementor is a Java-visible listener that wraps each call in
 * AdColonyV4VCEventArgs and raises its Handler delegate with its sender.
 */
using System;
using Android.Runtime;

namespace Com.Jirbo.Adcolony {
	[Register ("com/jirbo/adcolony/AdColonyV4VCListener", "", "Com.Jirbo.Adcolony.IAdColonyV4VCListenerInvoker")]
	public partial interface IAdColonyV4VCListener : IJavaObject {
		[Register ("onAdColonyV4VC", "(ZLjava/lang/String;I)V", "GetOnAdColonyV4VC_ZLjava_lang_String_IHandler:Com.Jirbo.Adcolony.IAdColonyV4VCListenerInvoker, AdColony")]
		void OnAdColonyV4VC (bool p0, string p1, int p2);
	}

	[global::Android.Runtime.Register ("com/jirbo/adcolony/AdColonyV4VCListener", DoNotGenerateAcw=true)]
	internal class IAdColonyV4VCListenerInvoker : global::Java.Lang.Object, IAdColonyV4VCListener {
		static IntPtr java_class_ref;
		static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/jirbo/adcolony/AdColonyV4VCListener", ref java_class_ref); }
		}

		public IAdColonyV4VCListenerInvoker (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
		}

		static Delegate cb_onAdColonyV4VC_ZLjava_lang_String_I;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is built once and held statically, so Java can keep calling it and every
		/// registration shares it.
		/// </summary>
		static Delegate GetOnAdColonyV4VC_ZLjava_lang_String_IHandler ()
		{
			if (cb_onAdColonyV4VC_ZLjava_lang_String_I == null)
				cb_onAdColonyV4VC_ZLjava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, IntPtr, int>) n_OnAdColonyV4VC_ZLjava_lang_String_I);
			return cb_onAdColonyV4VC_ZLjava_lang_String_I;
		}

		/// <summary>
		/// The bool and int arrive as JNI primitive values and are used as they are; only the name
		/// arrives as a handle that needs converting.
		/// </summary>
		static void n_OnAdColonyV4VC_ZLjava_lang_String_I (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1, int p2)
		{
			Com.Jirbo.Adcolony.IAdColonyV4VCListener __this = global::Java.Lang.Object.GetObject<Com.Jirbo.Adcolony.IAdColonyV4VCListener> (native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnAdColonyV4VC (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_onAdColonyV4VC_ZLjava_lang_String_I;
		public unsafe void OnAdColonyV4VC (bool p0, string p1, int p2)
		{
			if (id_onAdColonyV4VC_ZLjava_lang_String_I == IntPtr.Zero)
				id_onAdColonyV4VC_ZLjava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onAdColonyV4VC", "(ZLjava/lang/String;I)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The JValue order must follow the signature (ZLjava/lang/String;I): flag, string,
			// then int, or the Java method reads wrong values.
			JNIEnv.CallVoidMethod (Handle, id_onAdColonyV4VC_ZLjava_lang_String_I, new JValue (p0), new JValue (native_p1), new JValue (p2));
			// The Java string is a local reference and is released once the call returns.
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}

	public partial class AdColonyV4VCEventArgs : global::System.EventArgs {
		/// <summary>
		/// The arguments keep the Java order, which the Java listener names success, name and
		/// amount, so a reward of 10 coins gives P0 true, P1 "coins" and P2 10.
		/// </summary>
		public AdColonyV4VCEventArgs (bool p0, string p1, int p2)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
		}

		bool p0;
		public bool P0 {
			get { return p0; }
		}

		string p1;
		public string P1 {
			get { return p1; }
		}

		int p2;
		public int P2 {
			get { return p2; }
		}
	}

	[global::Android.Runtime.Register ("mono/com/jirbo/adcolony/AdColonyV4VCListenerImplementor")]
	internal sealed partial class IAdColonyV4VCListenerImplementor : global::Java.Lang.Object, IAdColonyV4VCListener {
		object sender;

		public IAdColonyV4VCListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.CreateInstance ("mono/com/jirbo/adcolony/AdColonyV4VCListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			this.sender = sender;
		}

#pragma warning disable 0649
		public EventHandler<AdColonyV4VCEventArgs> Handler;
#pragma warning restore 0649

		public void OnAdColonyV4VC (bool p0, string p1, int p2)
		{
			// A local copy guards against the handler being cleared between the check and the
			// call.
			var __h = Handler;
			if (__h != null)
				__h (sender, new AdColonyV4VCEventArgs (p0, p1, p2));
		}

		internal static bool __IsEmpty (IAdColonyV4VCListenerImplementor value)
		{
			// True when nothing is subscribed, so the listener has no handler to notify.
			return value.Handler == null;
		}
	}
}
