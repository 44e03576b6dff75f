/*
 * Exposes static methods of one Java class to managed code through JNI, and gives a second Java
 * class an empty peer type. Each method turns its single managed argument into a JNI local
 * reference or primitive and places it in a one-slot stack-allocated argument array. It then
 * invokes the Java static method by its name-and-signature key through the shared _members table
 * and converts the result back to a managed value. Argument references are released in finally
 * blocks, so they do not pile up even when the Java call throws.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace Solvinia.TrustDefender.Internal
{
	/// <summary>
	/// DoNotGenerateAcw = true means no Java callable wrapper is generated, so the Java class must
	/// already exist in the bound library.
	/// </summary>
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/NK", DoNotGenerateAcw = true)]
	public class TextCodec : global::Java.Lang.Object
	{
		/// <summary>
		/// Binds this managed type to the Java class name; each static call below resolves its
		/// method through this table with a key of the form name.(signature)return.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/NK", typeof (global::Solvinia.TrustDefender.Internal.TextCodec));
		internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
		public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;
		protected TextCodec (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>char(String)</summary>
		[global::Android.Runtime.Register ("char", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string? TransformString (string? p0)
		{
			// Creates a Java string local reference that the finally block releases after the
			// call.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("char.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// TransferLocalRef lets GetString take over the returned local reference and
				// release it after copying the characters into a managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>do(byte[])</summary>
		[global::Android.Runtime.Register ("do", "([B)Ljava/lang/String;", "")]
		public static unsafe string? DecodeBytes (byte[]? p0)
		{
			// NewArray copies the managed bytes into a new Java byte[] local reference.
			var native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("do.([B)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The copy-back runs only for a non-null p0, so changes the Java side made to the
				// array are written into the caller's array.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps the managed array reachable until the copy-back has finished.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>do(int)</summary>
		[global::Android.Runtime.Register ("do", "(I)Ljava/lang/String;", "")]
		public static unsafe string? DecodeInt (int p0)
		{
			// An int travels by value, so no local reference is created and no finally block is
			// needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("do.(I)Ljava/lang/String;", __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>for(String)</summary>
		[global::Android.Runtime.Register ("for", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[]? EncodeToBytes (string? p0)
		{
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("for.(Ljava/lang/String;)[B", __args);
				// GetArray with element type byte copies the returned Java array into a new
				// managed byte[] and takes over the returned reference.
				return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>if(String)</summary>
		[global::Android.Runtime.Register ("if", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsValidText (string? p0)
		{
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// A Java boolean comes back directly, so only the argument reference needs
				// releasing.
				bool r = _members.StaticMethods.InvokeBooleanMethod ("if.(Ljava/lang/String;)Z", __args);
				return r;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>new(String)</summary>
		[global::Android.Runtime.Register ("new", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string? ConvertString (string? p0)
		{
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Same marshaling path as TransformString; only the Java method name in the key
				// differs, so the two resolve as separate methods.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("new.(Ljava/lang/String;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}

	/// <summary><c>com.solvinia.TrustDefender.internal.O</c></summary>
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/O", DoNotGenerateAcw = true)]
	public sealed class ScanResult : global::Java.Lang.Object
	{
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/O", typeof (global::Solvinia.TrustDefender.Internal.ScanResult));
		internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
		public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;
		/// <summary>
		/// Internal, so managed code can wrap existing Java instances of this class but cannot
		/// create new ones.
		/// </summary>
		internal ScanResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
