/*
 * Wraps a Java class that has a static factory and one instance method. Create obtains an instance
 * from Java. ComputeScore passes a DefenderBridge.AppContextHolder and three ints and returns the
 * Java int as is.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal {

	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/PH", DoNotGenerateAcw=true)]
	public class ScoreCalculator : Java.Lang.Object {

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
		/// There is no public constructor, so managed code gets instances through Create or from
		/// Java.
		/// </summary>
		protected ScoreCalculator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/PH", typeof (ScoreCalculator));

		/// <summary>
		/// Calls the static Java method "do" with no arguments and wraps the returned reference as
		/// a ScoreCalculator.
		/// </summary>
		[global::Android.Runtime.Register ("do", "()Lcom/solvinia/TrustDefender/internal/PH;", "")]
		public static unsafe global::Solvinia.TrustDefender.Internal.ScoreCalculator Create ()
		{
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod ("do.()Lcom/solvinia/TrustDefender/internal/PH;", null);
				return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ScoreCalculator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// The arguments are packed in the order of the Java signature: holder, then three ints.
		/// The call is nonvirtual, so this class's Java method runs even on a subclass instance.
		/// The int result involves no reference to release.
		/// </summary>
		[global::Android.Runtime.Register ("int", "(Lcom/solvinia/TrustDefender/internal/P$O;III)I", "")]
		public unsafe int ComputeScore (global::Solvinia.TrustDefender.Internal.DefenderBridge.AppContextHolder p0, int p1, int p2, int p3)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null holder is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("int.(Lcom/solvinia/TrustDefender/internal/P$O;III)I", this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}
		
	}
}
