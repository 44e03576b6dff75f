/*
 * Exposes a Java class and three nested Java types to managed code as Xamarin.Android peer
 * wrappers. Each wrapper binds to its JNI class name through a static JniPeerMembers table, and
 * every member looks up its field or method there by a "name.descriptor" key. The static methods
 * CreateProfile and CollectBytes copy managed arguments into a stack-allocated JniArgumentValue
 * array and call the Java static method. They then wrap the returned local reference as a managed
 * object or array, and that wrapper releases it. AppContextHolder wraps an Android Context and is
 * the argument taken by CollectBytes, ScoreCalculator.ComputeScore and the SessionReport
 * constructor. ProfileMode mirrors a Java enum whose constants are read from Java static fields on
 * each access.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal {

	/// <summary>
	/// DoNotGenerateAcw=true binds this type to the existing Java class, and the build creates no
	/// Java callable wrapper for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/P", DoNotGenerateAcw=true)]
	public class DefenderBridge : Java.Lang.Object {

		/// <summary>
		/// Declared with new to hide the inherited member; it returns the JNI class handle held by
		/// _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's table makes member lookups resolve against this Java class rather
		/// than a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares ThresholdClass and ThresholdType with an instance's actual type to
		/// tell a bound instance from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime calls this activation constructor when a Java reference must be wrapped;
		/// transfer tells the wrapper whether it now owns that reference.
		/// </summary>
		protected DefenderBridge (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Class names and member keys in this table must match the Java side exactly, or lookups
		/// fail at run time rather than at compile time.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/P", typeof (DefenderBridge));

		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/P$I", DoNotGenerateAcw=true)]
		public sealed class SessionHandle : Java.Lang.Object {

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

			internal SessionHandle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/P$I", typeof (SessionHandle));

		}
		
		/// <summary>
		/// Instances come only from Java, through the static field getters, ValueOf or Values,
		/// because the only constructor is the internal activation one.
		/// </summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/P$L", DoNotGenerateAcw=true)]
		public sealed class ProfileMode : Java.Lang.Enum {

			[global::Android.Runtime.Register ("do")]
			public static global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode First {
				get {
					// The key joins the Java field name and its type descriptor with a dot, for
					// example "do" plus ".Lcom/solvinia/TrustDefender/internal/P$L;".
					const string __id = "do.Lcom/solvinia/TrustDefender/internal/P$L;";
			
					// The field is read again on every access and is not cached on the managed
					// side; GetObject then wraps the returned local reference and releases it.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("for")]
			public static global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode Second {
				get {
					const string __id = "for.Lcom/solvinia/TrustDefender/internal/P$L;";
			
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("if")]
			public static global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode Third {
				get {
					const string __id = "if.Lcom/solvinia/TrustDefender/internal/P$L;";
			
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("int")]
			public static global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode Fourth {
				get {
					const string __id = "int.Lcom/solvinia/TrustDefender/internal/P$L;";
			
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("new")]
			public static global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode Fifth {
				get {
					const string __id = "new.Lcom/solvinia/TrustDefender/internal/P$L;";
			
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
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

			internal ProfileMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The Java signature returns Enum, not P$L, so callers must cast the result to
			/// ProfileMode themselves.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Ljava/lang/Enum;", "")]
			public static unsafe global::Java.Lang.Enum ValueOf (string p0)
			{
				// The managed string becomes a Java string local reference, and the finally block
				// deletes it even if valueOf throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Ljava/lang/Enum;", __args);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Enum> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// values() takes no arguments, so null is passed for the argument array. GetArray
			/// builds a new managed array and wraps each element as a ProfileMode.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lcom/solvinia/TrustDefender/internal/P$L;", "")]
			public static unsafe global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode[] Values ()
			{
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/solvinia/TrustDefender/internal/P$L;", null);
					return (global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Solvinia.TrustDefender.Internal.DefenderBridge.ProfileMode));
				} finally {
				}
			}

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/P$L", typeof (ProfileMode));

		}
		
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/P$O", DoNotGenerateAcw=true)]
		public sealed class AppContextHolder : Java.Lang.Object {

			/// <summary>
			/// Maps to the instance field "for" of type Context. Each read wraps a new local
			/// reference.
			/// </summary>
			[global::Android.Runtime.Register ("for")]
			public global::Android.Content.Context Context {
				get {
					const string __id = "for.Landroid/content/Context;";
			
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "for.Landroid/content/Context;";
					// The setter passes a temporary local reference and deletes it afterwards; the
					// Java field keeps its own reference to the object.
					var native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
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

			internal AppContextHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The base constructor gets IntPtr.Zero and DoNotTransfer, so no Java object is
			/// attached until the body creates one.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
			public unsafe AppContextHolder (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java instance is already attached to this peer, construction stops here
				// instead of creating a second one.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null context is passed to Java as a null reference.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// The Java object is created in two calls that use the same signature and
					// arguments. Between them, SetHandle attaches the new reference to this
					// wrapper, which takes ownership of the local reference.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
				} finally {
					// KeepAlive keeps p0's wrapper, and with it the Java reference behind its raw
					// handle, alive until the native call has returned.
					GC.KeepAlive (p0);
				}
			}

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/P$O", typeof (AppContextHolder));

		}

		/// <summary>
		/// Passes the location, or a null reference when p0 is null, with the flag as a JNI
		/// boolean, and wraps the result as DefenderOptions.ScoringRequest.
		/// </summary>
		[global::Android.Runtime.Register ("do", "(Landroid/location/Location;Z)Lcom/solvinia/TrustDefender/internal/K7$O;", "")]
		public static unsafe global::Solvinia.TrustDefender.Internal.DefenderOptions.ScoringRequest CreateProfile (global::Android.Locations.Location p0, bool p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("do.(Landroid/location/Location;Z)Lcom/solvinia/TrustDefender/internal/K7$O;", __args);
				return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.DefenderOptions.ScoringRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// The static Java method "this" returns a Java byte array. GetArray copies it into a new
		/// managed byte[] and releases the local reference.
		/// </summary>
		[global::Android.Runtime.Register ("this", "(Lcom/solvinia/TrustDefender/internal/P$O;)[B", "")]
		public static unsafe byte[] CollectBytes (global::Solvinia.TrustDefender.Internal.DefenderBridge.AppContextHolder p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("this.(Lcom/solvinia/TrustDefender/internal/P$O;)[B", __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				GC.KeepAlive (p0);
			}
		}
		
	}
}
