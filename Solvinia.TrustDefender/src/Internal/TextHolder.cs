/*
 * Binds the Java class com/solvinia/TrustDefender/internal/CG and exposes its String instance
 * field else as the Text property. The only constructor is a protected handle constructor, so
 * managed code obtains instances by wrapping Java objects rather than creating them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='CG']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/CG", DoNotGenerateAcw=true)]
	public class TextHolder : global::Java.Lang.Object {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='CG']/field[@name='else']"
		[Register ("else")]
		public unsafe string Text {
			get {
				const string __id = "else.Ljava/lang/String;";
			
		// Each get reads the live Java field. The local reference from GetObjectValue is passed
		// with TransferLocalRef, so GetString releases it.
		var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return Android.Runtime.JNIEnv.GetString (__v.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "else.Ljava/lang/String;";
			
			// The new Java String is a local reference. The field keeps the value, and the local
			// reference is deleted in finally whether or not SetValue succeeds.
			IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new Java.Interop.JniObjectReference (native_value));
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			
			}
		}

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

		protected TextHolder (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/CG", typeof (Solvinia.TrustDefender.Internal.TextHolder));
}
}
