/*
 * Binds the Java class com/solvinia/TrustDefender/internal/DN and its nested class DN$L, which
 * appear here as FieldGroup and FieldGroup.FieldRecord. The outer class carries only peer
 * plumbing. FieldRecord exposes six Java String instance fields as read-write properties, and
 * managed code can create one through its no-argument constructor. Each get and set goes straight
 * to the Java object's field through JNI. Nothing is cached on the managed side, so a value
 * changed by Java code is seen on the next get.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DN']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/DN", DoNotGenerateAcw=true)]
	public class FieldGroup : global::Java.Lang.Object {

		/// <summary>
		/// Returns the JNI class handle that _members holds for DN.
		/// </summary>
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
		/// Used when Java hands an existing DN object to managed code; transfer says whether this
		/// wrapper takes over the JNI reference.
		/// </summary>
		protected FieldGroup (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Ties this wrapper to the Java class DN by its JNI class name; every member lookup for
		/// this type goes through it.
		/// </summary>
		internal static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/DN", typeof (Solvinia.TrustDefender.Internal.FieldGroup));
		// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DN.L']"
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/DN$L", DoNotGenerateAcw=true)]
		public sealed class FieldRecord : global::Java.Lang.Object {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DN.L']/field[@name='byte']"
			[Register ("byte")]
			public unsafe string Field1 {
				get {
					// The id pairs the Java field name with its JNI type, here java.lang.String;
					// _members uses it to find the field ID.
					const string __id = "byte.Ljava/lang/String;";
				
			// GetObjectValue yields a local reference. GetString with TransferLocalRef converts it
			// to a managed string and takes over that reference, so nothing is left to free here.
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return Android.Runtime.JNIEnv.GetString (__v.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "byte.Ljava/lang/String;";
				
				// The managed string is copied into a new Java String. The Java field keeps its
				// own reference, so this local one is deleted in finally, even if SetValue throws.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
				
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DN.L']/field[@name='do']"
			[Register ("do")]
			public unsafe string Field2 {
				get {
					const string __id = "do.Ljava/lang/String;";
				
			// Same read pattern as Field1, against the Java field do.
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return Android.Runtime.JNIEnv.GetString (__v.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "do.Ljava/lang/String;";
				
				// Same write pattern as Field1: the local Java String is freed once the field
				// holds it.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
				
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DN.L']/field[@name='for']"
			[Register ("for")]
			public unsafe string Field3 {
				get {
					const string __id = "for.Ljava/lang/String;";
				
			// Reads the Java field for on every access; the local reference is released by
			// GetString.
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return Android.Runtime.JNIEnv.GetString (__v.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "for.Ljava/lang/String;";
				
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
				
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DN.L']/field[@name='if']"
			[Register ("if")]
			public unsafe string Field4 {
				get {
					const string __id = "if.Ljava/lang/String;";
				
			// Reads the Java field if; the same local-reference hand-off applies.
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return Android.Runtime.JNIEnv.GetString (__v.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "if.Ljava/lang/String;";
				
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
				
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DN.L']/field[@name='int']"
			[Register ("int")]
			public unsafe string Field5 {
				get {
					const string __id = "int.Ljava/lang/String;";
				
			// Reads the Java field int; the same local-reference hand-off applies.
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return Android.Runtime.JNIEnv.GetString (__v.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "int.Ljava/lang/String;";
				
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new Java.Interop.JniObjectReference (native_value));
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
				
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DN.L']/field[@name='new']"
			[Register ("new")]
			public unsafe string Field6 {
				get {
					const string __id = "new.Ljava/lang/String;";
				
			// Reads the Java field new; the same local-reference hand-off applies.
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return Android.Runtime.JNIEnv.GetString (__v.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "new.Ljava/lang/String;";
				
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

			/// <summary>
			/// Internal, so only the runtime and this assembly can wrap an existing DN$L handle.
			/// </summary>
			internal FieldRecord (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The $ in the JNI name marks L as nested in DN. This _members hides the outer one, so
			/// every field lookup in FieldRecord resolves against DN$L, not DN.
			/// </summary>
			internal static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/DN$L", typeof (Solvinia.TrustDefender.Internal.FieldGroup.FieldRecord));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='DN.L']/constructor[@name='DN.L' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe FieldRecord () : base (IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// A handle already set means the runtime built this peer for an object Java
				// created first; no second Java instance is made.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// The order matters. StartCreateInstance obtains the new Java object, using
					// GetType() so a managed subclass is accounted for. SetHandle binds this
					// wrapper to it and takes over the local reference. FinishCreateInstance then
					// runs the ()V constructor on that already bound object.
					var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (__r.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

		}
	}
}
