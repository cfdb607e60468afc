/*
 * Wraps the SDK's Java video-ad object as a managed peer. The Java class handle is looked up once
 * through class_ref and cached, and ThresholdClass and ThresholdType report this class. The public
 * constructor either keeps a handle that is already set, creates the Java type registered for a
 * managed subclass, or calls the Java no-argument constructor directly.
 */
using System;
using Android.Runtime;

namespace Com.Jirbo.Adcolony {
	[global::Android.Runtime.RegisterAttribute ("com/jirbo/adcolony/AdColonyVideoAd", DoNotGenerateAcw=true)]
	public class AdColonyVideoAd : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/jirbo/adcolony/AdColonyVideoAd", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AdColonyVideoAd); }
		}

		protected AdColonyVideoAd (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public unsafe AdColonyVideoAd ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// A subclass gets an instance of its own registered Java type, not this base class, so
			// its overrides stay reachable from Java.
			if (GetType () != typeof (AdColonyVideoAd)) {
				SetHandle (
						JNIEnv.CreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			// The constructor ID is looked up on first use and cached in a static field for later
			// instances.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.NewObject (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
		}
	}
}
