/*
 * Wraps one static Java method of com/solvinia/TrustDefender/internal/HZ that takes an Android
 * Context and returns nothing. The rest of the class is JNI peer plumbing for finding that method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='HZ']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/HZ", DoNotGenerateAcw=true)]
	public class ContextLauncher : global::Java.Lang.Object {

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

		protected ContextLauncher (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='HZ']/method[@name='new' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("new", "(Landroid/content/Context;)V", "")]
		public static unsafe void Launch (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is not rejected here: it reaches Java as a null reference
				// (IntPtr.Zero). Any other context is passed as its Java peer handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.StaticMethods.InvokeVoidMethod ("new.(Landroid/content/Context;)V", __args);
			} finally {
				// Keeps the managed Context wrapper reachable until the Java call returns, so its
				// Java handle cannot be released by the garbage collector while Java still uses
				// it.
				GC.KeepAlive (p0);
			}
		}

		internal static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/HZ", typeof (Solvinia.TrustDefender.Internal.ContextLauncher));
	}
}
