/*
 * Binds a Java class that extends java.util.HashMap and also holds a second HashMap in an instance
 * field, which is exposed here as a managed dictionary. The public constructor creates the Java
 * peer object. WithOptions passes two strings and a flag to a Java instance method and wraps the
 * map it returns. Strings are turned into JNI local references, and those references are deleted
 * after the call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal {
	// Metadata.xml XPath class reference: path="/android-manifest/application/package[@name='com.solvinia.TrustDefender.internal']/class[@name='X']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/X", DoNotGenerateAcw=true)]
	public class ProfileMap : global::Java.Util.HashMap {
		[global::Android.Runtime.Register ("do")]
		public System.Collections.IDictionary DataMap {
			get {
				// Each read wraps the Java map held by this instance's field; a null field yields
				// null.
				return global::Android.Runtime.JavaDictionary.FromJniHandle (_members.InstanceFields.GetObjectValue ("do.Ljava/util/HashMap;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The managed dictionary is converted into a Java map before it is stored.
				IntPtr native_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("do.Ljava/util/HashMap;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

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

		internal static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/solvinia/TrustDefender/internal/X", typeof (ProfileMap));

		protected ProfileMap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ProfileMap ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the runtime builds this object for a Java instance that
			// already exists, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() is passed so that a managed subclass gets a Java peer of its own type
				// instead of this class.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance runs the Java ()V constructor only after SetHandle, so the
				// peer is registered before any Java code runs.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("for", "(Ljava/lang/String;Ljava/lang/String;Z)Lcom/solvinia/TrustDefender/internal/X;", "")]
		public unsafe global::Solvinia.TrustDefender.Internal.ProfileMap WithOptions (string p0, string p1, bool p2)
		{
			// Both strings become JNI local references, which the finally block deletes.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				// Nonvirtual dispatch always runs this Java class's implementation, even when the
				// object is a Java subclass that overrides it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("for.(Ljava/lang/String;Ljava/lang/String;Z)Lcom/solvinia/TrustDefender/internal/X;", this, __args);
				// The result is wrapped as a ProfileMap; a null result reference yields null.
				return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileMap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

	}
}
