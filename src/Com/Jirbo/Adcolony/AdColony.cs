/*
 * Exposes the Java class com/jirbo/adcolony/AdColony to managed code through JNI. Each static
 * member looks up its Java method ID once, keeps it in its own static field, and then calls the
 * matching static Java method on the class reference from class_ref. Managed strings and arrays
 * become JNI local references for the call, and those references are deleted afterwards. The V4VC
 * and URL events wrap listener registration. An implementor object, held behind a weak reference,
 * collects the managed handlers and is handed to the add, remove or set listener methods. URLS
 * binds a nested Java class in the same way.
 */
using System;
using System.Text;
using Android.Runtime;
using Android.App;
using Java.Lang;

namespace Com.Jirbo.Adcolony {
	[global::Android.Runtime.RegisterAttribute ("com/jirbo/adcolony/AdColony", DoNotGenerateAcw=true)]
	public class AdColony : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class reference. FindClass takes it by ref, so the lookup can be stored
		/// here and reused by later class_ref reads.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/jirbo/adcolony/AdColony", ref java_class_handle);
			}
		}

		/// <summary>
		/// The runtime reads ThresholdClass and ThresholdType to learn which Java class and managed
		/// type this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AdColony); }
		}

		/// <summary>
		/// Wraps an existing Java object handle. The transfer value says whether this wrapper takes
		/// over the reference, as TransferLocalRef does in the GetObject call for the activity.
		/// </summary>
		protected AdColony (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public unsafe AdColony ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means a Java object is already attached, so creating another
			// one would leave it unused.
			if (Handle != IntPtr.Zero)
				return;
			
			// For a managed subclass, CreateInstance builds an instance of the subclass's own Java
			// type so that Java calls can reach its overrides. NewObject below would build only
			// the plain base class.
			if (GetType () != typeof (AdColony)) {
				SetHandle (
						JNIEnv.CreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			// The constructor ID is looked up on first use and cached. Every member in this class
			// follows the same lazy lookup.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.NewObject (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
		}
		
		static IntPtr id_getCustomID;
		static IntPtr id_setCustomID_Ljava_lang_String_;
		public unsafe static string CustomID {
			[Register ("getCustomID", "()Ljava/lang/String;", "GetGetCustomIDHandler")] get {
				if (id_getCustomID == IntPtr.Zero)
					id_getCustomID = JNIEnv.GetStaticMethodID (class_ref, "getCustomID", "()Ljava/lang/String;");
				try {
					// With TransferLocalRef, GetString releases the local reference to the
					// returned Java string after copying it into a managed string.
					string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getCustomID), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}
			[Register ("setCustomID", "(Ljava/lang/String;)V", "GetSetCustomID_Ljava_lang_String_Handler")] set {
				if (id_setCustomID_Ljava_lang_String_ == IntPtr.Zero)
					id_setCustomID_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setCustomID", "(Ljava/lang/String;)V");
				// The Java copy of value is a local reference that must be deleted after the call.
				// Without the DeleteLocalRef below, each set would leave one more live local
				// reference.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallStaticVoidMethod (class_ref, id_setCustomID_Ljava_lang_String_, new JValue (native_value));
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr id_getDeviceID;
		static IntPtr id_setDeviceID_Ljava_lang_String_;
		public unsafe static string DeviceID {
			[Register ("getDeviceID", "()Ljava/lang/String;", "GetGetDeviceIDHandler")] get {
				if (id_getDeviceID == IntPtr.Zero)
					id_getDeviceID = JNIEnv.GetStaticMethodID (class_ref, "getDeviceID", "()Ljava/lang/String;");
				try {
					string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceID), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}
			[Register ("setDeviceID", "(Ljava/lang/String;)V", "GetSetDeviceID_Ljava_lang_String_Handler")] set {
				if (id_setDeviceID_Ljava_lang_String_ == IntPtr.Zero)
					id_setDeviceID_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setDeviceID", "(Ljava/lang/String;)V");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallStaticVoidMethod (class_ref, id_setDeviceID_Ljava_lang_String_, new JValue (native_value));
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		
		static IntPtr id_isConfigured;
		public unsafe static bool IsConfigured {
			[Register ("isConfigured", "()Z", "GetIsConfiguredHandler")] get {
				if (id_isConfigured == IntPtr.Zero)
					id_isConfigured = JNIEnv.GetStaticMethodID (class_ref, "isConfigured", "()Z");
				try {
					// The Java boolean comes back as a value, so no reference needs releasing.
					bool __ret = JNIEnv.CallStaticBooleanMethod (class_ref, id_isConfigured);
					return __ret;
				} finally {
				}
			}
		}

		static IntPtr id_isTablet;
		public unsafe static bool IsTablet {
			[Register ("isTablet", "()Z", "GetIsTabletHandler")] get {
				if (id_isTablet == IntPtr.Zero)
					id_isTablet = JNIEnv.GetStaticMethodID (class_ref, "isTablet", "()Z");
				try {
					bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isTablet);
					return __ret;
				} finally {
				}
			}
		}
		
		static IntPtr id_activity;
		[Register ("activity", "()Landroid/app/Activity;", "")]
		public unsafe static global::Android.App.Activity Activity ()
		{
			if (id_activity == IntPtr.Zero)
				id_activity = JNIEnv.GetStaticMethodID (class_ref, "activity", "()Landroid/app/Activity;");
			try {
				// GetObject returns the managed Activity wrapper for the Java result and takes
				// ownership of its local reference.
				return global::Java.Lang.Object.GetObject<global::Android.App.Activity> (JNIEnv.CallStaticObjectMethod (class_ref, id_activity), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		
		static IntPtr id_addV4VCListener_Lcom_jirbo_adcolony_AdColonyV4VCListener_;
		[Register ("addV4VCListener", "(Lcom/jirbo/adcolony/AdColonyV4VCListener;)V", "")]
		public unsafe static void AddV4VCListener (Com.Jirbo.Adcolony.IAdColonyV4VCListener p0)
		{
			if (id_addV4VCListener_Lcom_jirbo_adcolony_AdColonyV4VCListener_ == IntPtr.Zero)
				id_addV4VCListener_Lcom_jirbo_adcolony_AdColonyV4VCListener_ = JNIEnv.GetStaticMethodID (class_ref, "addV4VCListener", "(Lcom/jirbo/adcolony/AdColonyV4VCListener;)V");
			try {
				// JValue carries the listener's Java handle, so p0 has to be a Java-backed object,
				// such as the implementor that the V4VC event creates.
				JNIEnv.CallStaticVoidMethod (class_ref, id_addV4VCListener_Lcom_jirbo_adcolony_AdColonyV4VCListener_, new JValue (p0));
			} finally {
			}
		}
		
		static IntPtr id_configure_Landroid_app_Activity_Ljava_lang_String_arrayLjava_lang_String_;
		[Register ("configure", "(Landroid/app/Activity;Ljava/lang/String;[Ljava/lang/String;)V", "")]
		public unsafe static void Configure (global::Android.App.Activity p0, string p1, params string[] p2)
		{
			if (id_configure_Landroid_app_Activity_Ljava_lang_String_arrayLjava_lang_String_ == IntPtr.Zero)
				id_configure_Landroid_app_Activity_Ljava_lang_String_arrayLjava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "configure", "(Landroid/app/Activity;Ljava/lang/String;[Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// NewArray copies each managed string into a new Java String array, which is passed as
			// the third argument.
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_configure_Landroid_app_Activity_Ljava_lang_String_arrayLjava_lang_String_, new JValue (p0), new JValue (native_p1), new JValue (native_p2));
			JNIEnv.DeleteLocalRef (native_p1);
			// Copy-back and release run only for a non-null array. CopyArray writes the Java
			// array's elements back into p2, so changes made on the Java side show up in the
			// caller's array.
			if (p2 != null) {
				JNIEnv.CopyArray (native_p2, p2);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}
		
		static IntPtr id_enable_Z;
		[Register ("enable", "(Z)V", "")]
		public unsafe static void Enable (bool p0)
		{
			if (id_enable_Z == IntPtr.Zero)
				id_enable_Z = JNIEnv.GetStaticMethodID (class_ref, "enable", "(Z)V");
			try {
				JNIEnv.CallStaticVoidMethod (class_ref, id_enable_Z, new JValue (p0));
			} finally {
			}
		}

		static IntPtr id_pause;
		[Register ("pause", "()V", "")]
		public unsafe static void Pause ()
		{
			if (id_pause == IntPtr.Zero)
				id_pause = JNIEnv.GetStaticMethodID (class_ref, "pause", "()V");
			try {
				JNIEnv.CallStaticVoidMethod (class_ref, id_pause);
			} finally {
			}
		}
		
		static IntPtr id_removeV4VCListener_Lcom_jirbo_adcolony_AdColonyV4VCListener_;
		[Register ("removeV4VCListener", "(Lcom/jirbo/adcolony/AdColonyV4VCListener;)V", "")]
		public unsafe static void RemoveV4VCListener (Com.Jirbo.Adcolony.IAdColonyV4VCListener p0)
		{
			if (id_removeV4VCListener_Lcom_jirbo_adcolony_AdColonyV4VCListener_ == IntPtr.Zero)
				id_removeV4VCListener_Lcom_jirbo_adcolony_AdColonyV4VCListener_ = JNIEnv.GetStaticMethodID (class_ref, "removeV4VCListener", "(Lcom/jirbo/adcolony/AdColonyV4VCListener;)V");
			try {
				JNIEnv.CallStaticVoidMethod (class_ref, id_removeV4VCListener_Lcom_jirbo_adcolony_AdColonyV4VCListener_, new JValue (p0));
			} finally {
			}
		}
		
		static IntPtr id_resume_Landroid_app_Activity_;
		[Register ("resume", "(Landroid/app/Activity;)Z", "")]
		public unsafe static bool Resume (global::Android.App.Activity p0)
		{
			if (id_resume_Landroid_app_Activity_ == IntPtr.Zero)
				id_resume_Landroid_app_Activity_ = JNIEnv.GetStaticMethodID (class_ref, "resume", "(Landroid/app/Activity;)Z");
			try {
				// Returns the Java resume result, with the activity passed as its Java handle.
				bool __ret = JNIEnv.CallStaticBooleanMethod (class_ref, id_resume_Landroid_app_Activity_, new JValue (p0));
				return __ret;
			} finally {
			}
		}

		static IntPtr id_setURLListener_Lcom_jirbo_adcolony_AdColonyURLListener_;
		[Register ("setURLListener", "(Lcom/jirbo/adcolony/AdColonyURLListener;)V", "")]
		public unsafe static void SetURLListener (Com.Jirbo.Adcolony.IAdColonyURLListener p0)
		{
			if (id_setURLListener_Lcom_jirbo_adcolony_AdColonyURLListener_ == IntPtr.Zero)
				id_setURLListener_Lcom_jirbo_adcolony_AdColonyURLListener_ = JNIEnv.GetStaticMethodID (class_ref, "setURLListener", "(Lcom/jirbo/adcolony/AdColonyURLListener;)V");
			try {
				JNIEnv.CallStaticVoidMethod (class_ref, id_setURLListener_Lcom_jirbo_adcolony_AdColonyURLListener_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Binds the nested Java class AdColony$URLS with only the handle and default constructors,
		/// built the same way as the outer class.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/jirbo/adcolony/AdColony$URLS", DoNotGenerateAcw=true)]
		public class URLS : global::Java.Lang.Object {
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/jirbo/adcolony/AdColony$URLS", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (URLS); }
			}

			protected URLS (IntPtr javaReference, JniHandleOwnership transfer)
					: base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe URLS ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;
				
				if (GetType () != typeof (URLS)) {
					SetHandle (
							JNIEnv.CreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.NewObject (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
			}
			
		}
		
		/// <summary>
		/// Weakly holds the one implementor shared by all V4VC handlers on this instance, so an
		/// implementor with no other references can be collected.
		/// </summary>
		WeakReference weak_implementor_AddV4VCListener;
		public event EventHandler<Com.Jirbo.Adcolony.AdColonyV4VCEventArgs> V4VC {
			add {
				// AddEventHandler reuses the implementor in the weak reference, or builds one with
				// the factory and registers it through AddV4VCListener, and then appends value to
				// its Handler.
				global::Java.Interop.AndroidEventHelper.AddEventHandler<Com.Jirbo.Adcolony.IAdColonyV4VCListener, Com.Jirbo.Adcolony.IAdColonyV4VCListenerImplementor>(
						ref weak_implementor_AddV4VCListener,
						__CreateIAdColonyV4VCListenerImplementor,
						AddV4VCListener,
						(__h) => __h.Handler += value);
			}
			remove {
				// After value is taken off the Handler, an implementor that __IsEmpty reports as
				// empty is unregistered through RemoveV4VCListener.
				global::Java.Interop.AndroidEventHelper.RemoveEventHandler<Com.Jirbo.Adcolony.IAdColonyV4VCListener, Com.Jirbo.Adcolony.IAdColonyV4VCListenerImplementor>(
						ref weak_implementor_AddV4VCListener,
						global::Com.Jirbo.Adcolony.IAdColonyV4VCListenerImplementor.__IsEmpty,
						RemoveV4VCListener,
						(__h) => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Passes this wrapper to the new implementor.
		/// </summary>
		IAdColonyV4VCListenerImplementor __CreateIAdColonyV4VCListenerImplementor ()
		{
			return new IAdColonyV4VCListenerImplementor (this);
		}

		WeakReference weak_implementor_SetURLListener;
		public event EventHandler<Com.Jirbo.Adcolony.AdColonyURLEventArgs> URL {
			add {
				global::Java.Interop.AndroidEventHelper.AddEventHandler<Com.Jirbo.Adcolony.IAdColonyURLListener, Com.Jirbo.Adcolony.IAdColonyURLListenerImplementor>(
						ref weak_implementor_SetURLListener,
						__CreateIAdColonyURLListenerImplementor,
						SetURLListener,
						(__h) => __h.Handler += value);
			}
			remove {
				// Only a setter is bound for URL listeners, so unregistering passes null to
				// SetURLListener instead of calling a remove method.
				global::Java.Interop.AndroidEventHelper.RemoveEventHandler<Com.Jirbo.Adcolony.IAdColonyURLListener, Com.Jirbo.Adcolony.IAdColonyURLListenerImplementor>(
						ref weak_implementor_SetURLListener,
						global::Com.Jirbo.Adcolony.IAdColonyURLListenerImplementor.__IsEmpty,
						(__v) => SetURLListener (null),
						(__h) => __h.Handler -= value);
			}
		}

		IAdColonyURLListenerImplementor __CreateIAdColonyURLListenerImplementor ()
		{
			return new IAdColonyURLListenerImplementor (this);
		}
	}
}
