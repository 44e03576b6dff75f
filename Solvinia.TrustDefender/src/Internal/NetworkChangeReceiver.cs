/*
 * Binds a Java broadcast receiver class to a sealed managed BroadcastReceiver. The public
 * constructor creates the Java object from a TrustDefenderMain argument, and OnReceive forwards
 * each broadcast to the Java implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal
{
	/// <java-name>com/solvinia/TrustDefender/internal/NH</java-name>
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/NH", DoNotGenerateAcw=true)]
	public sealed class NetworkChangeReceiver : global::Android.Content.BroadcastReceiver {
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/NH", typeof (global::Solvinia.TrustDefender.Internal.NetworkChangeReceiver));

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

		internal NetworkChangeReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Lcom/solvinia/TrustDefender/TrustDefender;)V", "")]
		public unsafe NetworkChangeReceiver (global::Solvinia.TrustDefender.TrustDefenderMain p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this wrapper is already attached to a Java instance, so
			// creating a second one is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// StartCreateInstance and FinishCreateInstance together create and construct the
				// Java object. SetHandle sits between them so this wrapper owns the new reference
				// before construction completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/solvinia/TrustDefender/TrustDefender;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/solvinia/TrustDefender/TrustDefender;)V", this, __args);
			} finally {
				// Keeps p0 reachable so its Java handle stays valid until the Java constructor has
				// used it.
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "")]
		public sealed override unsafe void OnReceive (global::Android.Content.Context? context, global::Android.Content.Intent? intent)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (intent == null ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				// The nonvirtual call runs the Java class's own onReceive; a virtual call would
				// dispatch back into this override and recurse.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onReceive.(Landroid/content/Context;Landroid/content/Intent;)V", this, __args);
			} finally {
				// Both wrappers stay reachable until the Java call returns, so their handles
				// cannot be collected mid-call.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (intent);
			}
		}
	}
}
