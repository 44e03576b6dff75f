/*
 * Wraps three static Java methods of com/solvinia/TrustDefender/internal/DI: a call with no
 * arguments, a call that takes a Context and returns an Android WebView, and a boolean query. Two
 * of them share the Java name if and are told apart only by the JNI signature in their ids. No
 * state is kept on the managed side; each call goes straight to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DI']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/DI", DoNotGenerateAcw=true)]
	public class WebViewHelper : global::Java.Lang.Object {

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

		protected WebViewHelper (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DI']/method[@name='if' and count(parameter)=0]"
		[Register ("if", "()V", "")]
		public static unsafe void Initialize ()
		{
			try {
				// The method takes no arguments, so null is passed as the argument pointer.
				_members.StaticMethods.InvokeVoidMethod ("if.()V", null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DI']/method[@name='if' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("if", "(Landroid/content/Context;)Landroid/webkit/WebView;", "")]
		public static unsafe global::Android.Webkit.WebView CreateWebView (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context reaches Java as a null reference; any other context is passed as
				// its peer handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("if.(Landroid/content/Context;)Landroid/webkit/WebView;", __args);
				// The local reference returned by Java is handed to the resulting WebView wrapper
				// with TransferLocalRef, so it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::Android.Webkit.WebView> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Context wrapper alive until the Java call has returned.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DI']/method[@name='int' and count(parameter)=0]"
		[Register ("int", "()Z", "")]
		public static unsafe bool IsEnabled ()
		{
			try {
				// The Java boolean is returned unchanged.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("int.()Z", null);
				return __rm;
			} finally {
			}
		}

		internal static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/DI", typeof (Solvinia.TrustDefender.Internal.WebViewHelper));
	}
}
