/*
 * Binds a Java class that extends NewListener's Java type. The constructor turns a managed
 * IList<string> into a java.util.List local reference and passes it to the Java constructor. New
 * overrides the base member and calls this class's Java "new" method nonvirtually with an int and
 * a boolean.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal {

	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/RI", DoNotGenerateAcw=true)]
	public class StringListRecord : global::Solvinia.TrustDefender.Internal.NewListener {

		internal static new IntPtr class_ref {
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
		/// The runtime uses this activation constructor when a Java reference must be wrapped.
		/// </summary>
		protected StringListRecord (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe StringListRecord (System.Collections.Generic.IList<string> p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java instance is already attached, construction stops so that a second object
			// is not created.
			if (Handle != IntPtr.Zero)
				return;

			// The list reference is made before the try block, and the finally block deletes it
			// after the Java constructor call, even if that call throws.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/RI", typeof (StringListRecord));

		/// <summary>
		/// Sealed stops managed subclasses from overriding New again. The nonvirtual call runs this
		/// Java class's method with the int and the JNI boolean, in signature order.
		/// </summary>
		[global::Android.Runtime.Register ("new", "(IZ)V", "")]
		public sealed override unsafe void New (int p0, bool p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("new.(IZ)V", this, __args);
			} finally {
			}
		}
	}
}
