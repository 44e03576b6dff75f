/*
 * Binds a concrete Java class so managed code can create it, call its one instance method, read a
 * static executor field and receive its nested runnable. Every member resolves through its own
 * XAPeerMembers table by JNI name and signature.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace Solvinia.TrustDefender.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='YB']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/YB", DoNotGenerateAcw=true)]
	public class YB : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='YB']/field[@name='int']"
		[Register ("int")]
		public static global::Java.Util.Concurrent.IExecutor Int {
			// Reads the Java static field on every access, so each get returns a wrapper for
			// whatever executor the field holds at that moment.
			get {
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutor> (_members.StaticFields.GetObjectValue ("int.Ljava/util/concurrent/Executor;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/YB", typeof (YB));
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
		/// Used when the runtime wraps an existing Java YB, so no new Java instance is made.
		/// </summary>
		protected YB (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='YB']/constructor[@name='YB' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe YB () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when this object is being wrapped around an existing Java
			// instance, and creating a second one would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing this.GetType() lets a managed subclass get its own generated Java class;
				// the handle must be set before FinishCreateInstance runs the Java constructor on
				// it.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='YB']/method[@name='for' and count(parameter)=0]"
		[Register ("for", "()V", "")]
		public unsafe void For ()
		{
			const string __id = "for.()V";
			try {
				// Non-virtual dispatch runs YB's own Java for, even when a Java subclass overrides
				// it.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Has only an internal wrapping constructor, so managed code receives instances from Java
		/// and cannot create them.
		/// </summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/YB$I", DoNotGenerateAcw=true)]
		public sealed class I : global::Java.Lang.Object, global::Java.Lang.IRunnable {

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/YB$I", typeof (I));
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal I (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='YB']/class[@name='I']/method[@name='run' and count(parameter)=0]"
			[Register ("run", "()V", "")]
			public unsafe void Run ()
			{
				const string __id = "run.()V";
				try {
					// Like For, this calls this class's own run and not any override.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
				} finally {
				}
			}

		}
	}
}
