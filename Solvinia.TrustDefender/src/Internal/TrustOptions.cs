/*
 * Wraps a Java class as a .NET object and carries a long option constant copied into managed code.
 * The shared _members table resolves the Java type for class_ref, ThresholdClass and
 * ThresholdType. One constructor wraps a Java object that already exists. The other creates a new
 * Java object through its no-argument constructor and ties it to the new managed peer.
 */
using System;
using Android.Runtime;

namespace Solvinia.TrustDefender.Internal {

	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/A", DoNotGenerateAcw=true)]
	public class TrustOptions : global::Java.Lang.Object {

		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/A", typeof (TrustOptions));

		[global::Android.Runtime.Register ("THM_OPTION_ALL")]
		public const long ThmOptionAll = 535821822;
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when a Java object already exists, so it only adopts the given
		/// reference and creates nothing on the Java side.
		/// </summary>
		protected TrustOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Android.Runtime.Register (".ctor", "()V", "")]
		protected unsafe TrustOptions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a peer is already attached, so a second Java object is not
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() lets a managed subclass create an instance of its own Java class
				// rather than this one. SetHandle must run before FinishCreateInstance so that
				// managed callbacks made while the Java constructor runs find this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
	}
}
