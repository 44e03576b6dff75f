/*
 * Wraps a Java class through JNI so managed code can read and write two static byte-array fields
 * and call three static Java methods. Every member goes through the shared _members table, which
 * binds the Java class name to this managed type and resolves fields and methods by their name and
 * JNI signature. Arguments are packed into stack-allocated JNI argument arrays. Java objects that
 * come back are wrapped so that the local JNI reference is handed over to the wrapper.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal {
	// Metadata.xml XPath class reference: path="/android-manifest/application/package[@name='com.solvinia.TrustDefender.internal']/class[@name='WM']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/WM", DoNotGenerateAcw=true)]
	public class NativeDispatcher : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("break")]
		public static IList<byte> PrimaryData {
			get {
				// The getter copies the Java byte array out through the returned local reference;
				// TransferLocalRef lets the conversion release that reference, so each read
				// allocates a fresh managed list rather than sharing one.
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("break.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The managed list is copied into a new Java byte array, and the static field then
				// points at that Java array.
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("break.[B", new JniObjectReference (native_value));
				} finally {
					// Runs even if SetValue throws, so the temporary local reference never leaks;
					// the field keeps its own reference to the array.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("long")]
		public static IList<byte> SecondaryData {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("long.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("long.[B", new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Field and method IDs are looked up through this object by name plus JNI signature, so
		/// each string passed to it must match the Java declaration exactly.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/solvinia/TrustDefender/internal/WM", typeof (NativeDispatcher));

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance; ownership of the handle follows
		/// the transfer argument.
		/// </summary>
		protected NativeDispatcher (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("for", "(IIC)Ljava/lang/Object;", "")]
		public static unsafe global::Java.Lang.Object CreateToken (int p0, int p1, char p2)
		{
			// Three slots match the (IIC) signature: two Java ints and one Java char, in that
			// order.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("for.(IIC)Ljava/lang/Object;", __args);
			// A null result reference yields a null managed object.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("if", "(Ljava/lang/Object;)I", "")]
		public static unsafe int EvaluateCode (global::Java.Lang.Object p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null argument is passed as a zero handle, which Java receives as null.
			__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.StaticMethods.InvokeInt32Method ("if.(Ljava/lang/Object;)I", __args);
			// Keeps p0 reachable until the Java call returns, so its handle cannot be released
			// while Java is still using it.
			GC.KeepAlive (p0);
			return __rm;
		}

		[global::Android.Runtime.Register ("int", "(I)I", "")]
		public static unsafe int AdjustValue (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Only primitive values cross the boundary here, so no references have to be managed
			// or kept alive.
			var __rm = _members.StaticMethods.InvokeInt32Method ("int.(I)I", __args);
			return __rm;
		}

	}
}
