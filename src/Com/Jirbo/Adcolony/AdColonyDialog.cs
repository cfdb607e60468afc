/*
 * Wraps the Java view class com/jirbo/adcolony/AdColonyDialog for managed code. The static
 * properties read and write three static int fields, and call one static boolean method, on the
 * Java class each time they are used; only the JNI field and method IDs are cached. The
 * constructor sends a string, an int and a video ad object to the Java constructor. OnDraw runs in
 * both directions: Java reaches managed overrides through n_OnDraw, and managed calls reach the
 * Java implementation through the onDraw method ID.
 */
using System;
using Android.Runtime;

namespace Com.Jirbo.Adcolony {
	[global::Android.Runtime.RegisterAttribute ("com/jirbo/adcolony/AdColonyDialog", DoNotGenerateAcw=true)]
	public class AdColonyDialog : global::Android.Views.View {
		/// <summary>
		/// Caches only the JNI field ID. The value is read from Java on every get, so changes made
		/// on the Java side are seen at once.
		/// </summary>
		static IntPtr maxed_out_jfieldId;
		[Register ("maxed_out")]
		public static unsafe int MaxedOut {
			get {
				if (maxed_out_jfieldId == IntPtr.Zero)
					maxed_out_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "maxed_out", "I");
				try {
					return JNIEnv.GetStaticIntField (class_ref, maxed_out_jfieldId);
				} finally {
				}
			}
			set {
				if (maxed_out_jfieldId == IntPtr.Zero)
					maxed_out_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "maxed_out", "I");
				try {
					// Writes the int straight into the Java static field; nothing is kept on the
					// managed side.
					JNIEnv.SetStaticField (class_ref, maxed_out_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr post_popup_jfieldId;
		[Register ("post_popup")]
		public static unsafe int PostPopup {
			get {
				if (post_popup_jfieldId == IntPtr.Zero)
					post_popup_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "post_popup", "I");
				try {
					return JNIEnv.GetStaticIntField (class_ref, post_popup_jfieldId);
				} finally {
				}
			}
			set {
				if (post_popup_jfieldId == IntPtr.Zero)
					post_popup_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "post_popup", "I");
				try {
					JNIEnv.SetStaticField (class_ref, post_popup_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr pre_popup_jfieldId;
		[Register ("pre_popup")]
		public static unsafe int PrePopup {
			get {
				if (pre_popup_jfieldId == IntPtr.Zero)
					pre_popup_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "pre_popup", "I");
				try {
					return JNIEnv.GetStaticIntField (class_ref, pre_popup_jfieldId);
				} finally {
				}
			}
			set {
				if (pre_popup_jfieldId == IntPtr.Zero)
					pre_popup_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "pre_popup", "I");
				try {
					JNIEnv.SetStaticField (class_ref, pre_popup_jfieldId, value);
				} finally {
				}
			}
		}
	
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/jirbo/adcolony/AdColonyDialog", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AdColonyDialog); }
		}
	
		protected AdColonyDialog (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
		{
		}
		static IntPtr id_ctor_Ljava_lang_String_ILcom_jirbo_adcolony_AdColonyVideoAd_;
		[Register (".ctor", "(Ljava/lang/String;ILcom/jirbo/adcolony/AdColonyVideoAd;)V", "")]
		public unsafe AdColonyDialog (string p0, int p1, Com.Jirbo.Adcolony.AdColonyVideoAd p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;
			
			// The Java string is made before the branch because both paths pass it. Each path
			// deletes it after SetHandle has taken the new object.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// A managed subclass gets its own Java type through CreateInstance, with the same
			// three arguments.
			if (GetType () != typeof (AdColonyDialog)) {
				SetHandle (
						JNIEnv.CreateInstance (GetType (), "(Ljava/lang/String;ILcom/jirbo/adcolony/AdColonyVideoAd;)V", 
							new JValue (native_p0), new JValue (p1), new JValue (p2)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return;
			}

			if (id_ctor_Ljava_lang_String_ILcom_jirbo_adcolony_AdColonyVideoAd_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_ILcom_jirbo_adcolony_AdColonyVideoAd_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;ILcom/jirbo/adcolony/AdColonyVideoAd;)V");
			SetHandle (
					JNIEnv.NewObject (class_ref, id_ctor_Ljava_lang_String_ILcom_jirbo_adcolony_AdColonyVideoAd_, 
						new JValue (native_p0), new JValue (p1), new JValue (p2)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
		}
		
		static IntPtr id_isReady;
		public unsafe static bool IsReady {
			[Register ("isReady", "()Z", "GetIsReadyHandler")] get {
				if (id_isReady == IntPtr.Zero)
					id_isReady = JNIEnv.GetStaticMethodID (class_ref, "isReady", "()Z");
				try {
					bool __ret = JNIEnv.CallStaticBooleanMethod (class_ref, id_isReady);
					return __ret;
				} finally {
				}
			}
		}

		static Delegate cb_onDraw_Landroid_graphics_Canvas_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on OnDraw names this method. The runtime calls it to get the
		/// delegate that Java uses to reach managed overrides, and the delegate is built once and
		/// reused.
		/// </summary>
		static Delegate GetOnDraw_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_onDraw_Landroid_graphics_Canvas_ == null)
				cb_onDraw_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDraw_Landroid_graphics_Canvas_);
			return cb_onDraw_Landroid_graphics_Canvas_;
		}

		/// <summary>
		/// Both references use DoNotTransfer because they belong to the calling JNI frame. The
		/// wrapper's virtual OnDraw is called so that a subclass override runs.
		/// </summary>
		static void n_OnDraw_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AdColonyDialog __this = global::Java.Lang.Object.GetObject<Com.Jirbo.Adcolony.AdColonyDialog> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnDraw (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onDraw_Landroid_graphics_Canvas_;
		[Register ("onDraw", "(Landroid/graphics/Canvas;)V", "GetOnDraw_Landroid_graphics_Canvas_Handler")]
		public virtual unsafe void OnDraw (global::Android.Graphics.Canvas p0)
		{
			if (id_onDraw_Landroid_graphics_Canvas_ == IntPtr.Zero)
				id_onDraw_Landroid_graphics_Canvas_ = JNIEnv.GetMethodID (class_ref, "onDraw", "(Landroid/graphics/Canvas;)V");
			try {

				// For the exact type, this is an ordinary virtual call. For a subclass, a
				// nonvirtual call on ThresholdClass runs the Java base onDraw. A virtual call
				// would dispatch back through n_OnDraw into the override, and would loop endlessly
				// when that override calls base.OnDraw.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onDraw_Landroid_graphics_Canvas_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_onDraw_Landroid_graphics_Canvas_, new JValue (p0));
			} finally {
			}
		}

	}
}
