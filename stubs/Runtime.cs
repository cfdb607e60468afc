// Stand-in for Xamarin.Android's runtime (Android.Runtime, Java.Lang.Object, Java.Interop) and the
// device's Java VM behind JNI: a Java object is a plain C# object of the Java-side classes in Java.cs,
// and a handle is an index into one table of them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Android.Runtime {
	public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef }

	public interface IJavaObject {
		IntPtr Handle { get; }
	}

	public class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public struct JValue {
		internal object value;
		public JValue (IntPtr value) { this.value = value; }
		public JValue (bool value) { this.value = value; }
		public JValue (int value) { this.value = value; }
		public JValue (IJavaObject value) { this.value = value?.Handle ?? IntPtr.Zero; }
	}

	public static class JNINativeWrapper {
		/// <summary>
		/// In this stub the delegate is returned unchanged, whereas Xamarin.Android wraps it so
		/// that a managed exception thrown by the handler is caught before control returns to Java.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class JNIEnv {
		static readonly List<object> refs = new () { null };
		internal static readonly Dictionary<object, Java.Lang.Object> peers = new (ReferenceEqualityComparer.Instance);

		// The runtime registers each loaded assembly's packages before the first JNI call.
		static JNIEnv ()
		{
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies ())
				a.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages").Invoke (null, null);
		}

		internal static object Get (IntPtr handle) => refs [(int) handle];

		internal static IntPtr NewRef (object obj)
		{
			if (obj == null)
				return IntPtr.Zero;
			refs.Add (obj);
			return refs.Count - 1;
		}

		public static void DeleteLocalRef (IntPtr handle) => refs [(int) handle] = null;

		static Type JavaType (string name) => typeof (JNIEnv).Assembly.GetType (name.Replace ('/', '.').Replace ('$', '+'), true);

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle) =>
			cachedJniClassHandle != IntPtr.Zero ? cachedJniClassHandle : cachedJniClassHandle = NewRef (JavaType (classname));

		static string Sig (Type t) => t == typeof (bool) ? "Z" : t == typeof (int) ? "I" : t == typeof (void) ? "V"
			: t == typeof (string) ? "Ljava/lang/String;" : t.IsArray ? "[" + Sig (t.GetElementType ())
			: "L" + t.FullName.Replace ('.', '/').Replace ('+', '$') + ";";

		static string Sig (MethodBase m) =>
			"(" + string.Concat (m.GetParameters ().Select (p => Sig (p.ParameterType))) + ")" + Sig ((m as MethodInfo)?.ReturnType ?? typeof (void));

		static MethodBase Find (Type type, string name, string signature, BindingFlags flags) =>
			type.GetMembers (flags | BindingFlags.Public).OfType<MethodBase> ()
				.FirstOrDefault (m => m.Name == (name == "<init>" ? ".ctor" : name) && Sig (m) == signature)
			?? throw new MissingMethodException (type.FullName, name + signature);

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => NewRef (Find ((Type) Get (kls), name, signature, BindingFlags.Instance));

		public static IntPtr GetStaticMethodID (IntPtr jclass, string name, string signature) => NewRef (Find ((Type) Get (jclass), name, signature, BindingFlags.Static));

		public static IntPtr GetStaticFieldID (IntPtr jclass, string name, string sig)
		{
			var type = (Type) Get (jclass);
			var field = type.GetField (name, BindingFlags.Static | BindingFlags.Public);
			return NewRef (field != null && Sig (field.FieldType) == sig ? field : throw new MissingFieldException (type.FullName, name));
		}

		static object[] Args (JValue[] parms) => parms.Select (p => p.value is IntPtr h ? Get (h) : p.value).ToArray ();

		static object Invoke (IntPtr jobject, IntPtr jmethod, JValue[] parms, bool virtualCall = true) =>
			Call (Get (jobject), (MethodBase) Get (jmethod), Args (parms), virtualCall);

		// A Java call on an object whose managed peer implements or overrides the method goes
		// through that method's [Register] connector; otherwise the Java-side method runs.
		internal static object Call (object self, MethodBase method, object[] args, bool virtualCall = true)
		{
			if (virtualCall && self != null && peers.TryGetValue (self, out var peer)) {
				var type = peer.GetType ();
				var signature = Sig (method);
				var registered = type.GetInterfaces ().SelectMany (i => i.GetMethods ())
					.Concat (from m in type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						let b = m.GetBaseDefinition () where b.DeclaringType != m.DeclaringType select b)
					.FirstOrDefault (m => m.GetCustomAttribute<RegisterAttribute> () is { } r && r.Name == method.Name && r.Signature == signature);
				if (registered != null) {
					var connector = registered.GetCustomAttribute<RegisterAttribute> ().Connector.Split (':');
					var declarer = connector.Length > 1 ? Type.GetType (connector [1], true) : registered.DeclaringType;
					var handler = (Delegate) declarer.GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke (null, null);
					var natives = args.Prepend (self).Select (a => a is bool || a is int ? a : NewRef (a)).ToArray ();
					try {
						return handler.DynamicInvoke (natives.Prepend (IntPtr.Zero).ToArray ());
					} finally {
						foreach (var h in natives.OfType<IntPtr> ())
							DeleteLocalRef (h);
					}
				}
			}
			return method.Invoke (self, args);
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Invoke (jobject, jmethod, parms);

		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Invoke (jobject, jmethod, parms, false);

		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Invoke (IntPtr.Zero, jmethod, parms);

		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => (bool) Invoke (IntPtr.Zero, jmethod, parms);

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => NewRef (Invoke (IntPtr.Zero, jmethod, parms));

		public static IntPtr NewObject (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => NewRef (((ConstructorInfo) Get (jmethod)).Invoke (Args (parms)));

		public static int GetStaticIntField (IntPtr jclass, IntPtr jfieldID) => (int) ((FieldInfo) Get (jfieldID)).GetValue (null);

		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, int val) => ((FieldInfo) Get (jfieldID)).SetValue (null, val);

		public static IntPtr NewString (string text) => NewRef (text);

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var text = (string) Get (value);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (value);
			return text;
		}

		public static IntPtr NewArray (string[] array) => NewRef (array?.Clone ());

		public static void CopyArray (IntPtr src, string[] dest) => Array.Copy ((string[]) Get (src), dest, dest.Length);

		// The Java object that a managed class's generated Java wrapper would be.
		public static IntPtr CreateInstance (Type type, string signature, params JValue[] constructorParameters)
		{
			var b = type;
			while (b.GetCustomAttribute<RegisterAttribute> (false)?.DoNotGenerateAcw != true)
				b = b.BaseType;
			var name = b.GetCustomAttribute<RegisterAttribute> (false).Name;
			if (name != "java/lang/Object")
				return NewRef (((ConstructorInfo) Find (JavaType (name), "<init>", signature, BindingFlags.Instance)).Invoke (Args (constructorParameters)));
			var bound = type.GetInterfaces ().Select (i => i.GetCustomAttribute<RegisterAttribute> ()).First (r => r != null);
			return NewRef (DispatchProxy.Create (JavaType (bound.Name), typeof (JavaProxy)));
		}

		public static IntPtr CreateInstance (string jniClassName, string signature) =>
			CreateInstance (AppDomain.CurrentDomain.GetAssemblies ()
				.Where (a => !a.IsDynamic && a.GetReferencedAssemblies ().Any (r => r.Name == "Mono.Android"))
				.SelectMany (a => a.GetTypes ()).First (t => t.GetCustomAttribute<RegisterAttribute> (false)?.Name == jniClassName), signature);
	}

	// The Java object of a managed class that implements a bound interface: its calls go to the peer.
	class JavaProxy : DispatchProxy {
		protected override object Invoke (MethodInfo targetMethod, object[] args) => JNIEnv.Call (this, targetMethod, args);
	}
}

namespace Java.Lang {
	[Register ("java/lang/Object", DoNotGenerateAcw=true)]
	public class Object : IJavaObject {
		public Object () => SetHandle (JNIEnv.CreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);

		public Object (IntPtr handle, JniHandleOwnership transfer) => SetHandle (handle, transfer);

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;

		protected virtual Type ThresholdType => typeof (Object);

		// The peer keeps its own reference and is recorded as its Java object's managed object.
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			var obj = JNIEnv.Get (value);
			Handle = JNIEnv.NewRef (obj);
			if (obj != null)
				JNIEnv.peers [obj] = this;
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef (value);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class
		{
			var obj = JNIEnv.Get (handle);
			if (obj == null)
				return null;
			if (!JNIEnv.peers.TryGetValue (obj, out var peer))
				return (T) Activator.CreateInstance (typeof (T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef (handle);
			return (T) (object) peer;
		}
	}
}

namespace Java.Interop {
	public static class AndroidEventHelper {
		// The implementor is made and registered on first add, or when it has been collected.
		public static void AddEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			if (implementor?.Target is not TImplementor impl) {
				impl = creator ();
				implementor = new WeakReference (impl, true);
				setListener (impl);
			}
			add (impl);
		}

		// As on a device: once the last handler is gone, the emptied implementor (not null)
		// is handed to the unset step, which removes or clears it.
		public static void RemoveEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			if (implementor?.Target is not TImplementor impl)
				return;
			remove (impl);
			if (empty (impl)) {
				implementor = null;
				unsetListener (impl);
			}
		}
	}

	public static class TypeManager {
		internal static readonly Dictionary<string, Converter<string, Type>> packages = new ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			for (int i = 0; i < packages.Length; i++)
				TypeManager.packages [packages [i]] = lookups [i];
		}

		public static string LookupTypeMapping (string[] mappings, string javaType) =>
			mappings.FirstOrDefault (m => m.StartsWith (javaType + ":"))?.Substring (javaType.Length + 1);
	}
}
