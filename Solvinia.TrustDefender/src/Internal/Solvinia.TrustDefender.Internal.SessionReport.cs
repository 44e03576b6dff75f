/*
 * Binds a Java class that extends ValueHolder's Java type. A SessionReport is built from a
 * DefenderBridge.AppContextHolder and a long, and GetSummary turns the Java string it gets back
 * into a managed string. The nested LatchRunnable binds a Java Runnable built around a
 * CountDownLatch. Its GetRunHandler connector and n_Run let Java's run() reach a managed override
 * of Run, while the base Run forwards to the Java implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal {

	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/R", DoNotGenerateAcw=true)]
	public class SessionReport : global::Solvinia.TrustDefender.Internal.ValueHolder {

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

		protected SessionReport (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Lcom/solvinia/TrustDefender/internal/P$O;J)V", "")]
		public unsafe SessionReport (global::Solvinia.TrustDefender.Internal.DefenderBridge.AppContextHolder p0, long p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java instance is already attached, construction stops so that a second object
			// is not created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The long is passed as a JNI jlong, matching the J in the signature.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue (p1);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/solvinia/TrustDefender/internal/P$O;J)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/solvinia/TrustDefender/internal/P$O;J)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("int", "()Ljava/lang/String;", "")]
		public unsafe string GetSummary ()
		{
			try {
				// The method is called nonvirtually with no arguments. JNIEnv.GetString converts
				// the returned Java string and releases its local reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("int.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/R", typeof (SessionReport));

		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/R$O", DoNotGenerateAcw=true)]
		public class LatchRunnable : Java.Lang.Object, Java.Lang.IRunnable {

			/// <summary>
			/// Caches the JNI-callable delegate so it is built once and stays referenced while
			/// native code may call it.
			/// </summary>
			static Delegate cb_run;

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

			protected LatchRunnable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register (".ctor", "(Ljava/util/concurrent/CountDownLatch;)V", "")]
			public unsafe LatchRunnable (global::Java.Util.Concurrent.CountDownLatch p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/concurrent/CountDownLatch;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/concurrent/CountDownLatch;)V", this, __args);
				} finally {
					GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Named as the connector in Run's Register attribute; it supplies the native callback
			/// used when Java calls run() on a managed subclass.
			/// </summary>
			static Delegate GetRunHandler ()
			{
				if (cb_run == null)
					cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
				return cb_run;
			}

			static void n_Run (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer is used because the JNI caller owns native__this, and the wrapper
				// must not release it.
				var __this = global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.SessionReport.LatchRunnable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Run ();
			}

			/// <summary>
			/// Called from n_Run and from managed code alike; this base version invokes the Java
			/// run() through the peer table.
			/// </summary>
			[global::Android.Runtime.Register ("run", "()V", "GetRunHandler")]
			public virtual unsafe void Run ()
			{
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod ("run.()V", this, null);
				} finally {
				}
			}

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/R$O", typeof (LatchRunnable));

		}
		
	}
}
