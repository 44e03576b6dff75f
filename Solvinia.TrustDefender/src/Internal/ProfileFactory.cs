/*
 * Lets managed code call into a Java class and its nested types through JNI. The static factory
 * methods take a data source, a mode, three strings, a byte array and a callback, and return a
 * result object. Wrappers also cover two Java enums, that result object, a concrete data source
 * and a data-source interface. Most members follow one path: managed arguments become JNI local
 * references and are packed into an argument buffer in signature order. The call is dispatched
 * through a per-type JniPeerMembers table keyed by Java name plus signature, and the returned
 * reference is handed to a managed peer that takes it over. Argument references are freed in
 * finally blocks, and byte arrays are copied back so Java-side writes reach the caller's array;
 * the interface invoker also carries calls from Java into managed implementations.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal
{
	/// <java-name> com/solvinia/TrustDefender/internal/X7 </java-name>
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/X7", DoNotGenerateAcw=true)]
	public class ProfileFactory
		: global::Java.Lang.Object
	{

		/// <summary>
		/// Raw jclass handle taken from the peer-members table; the new modifier hides the
		/// inherited member of the same name, so code using this type gets this Java class rather
		/// than the base one.
		/// </summary>
		internal static new IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the runtime the table that resolves this class's fields and methods from a key
		/// made of the Java name and the JNI signature.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, reports which Java class and managed type this wrapper
		/// binds; the Java.Lang.Object base compares them against an instance's runtime type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java object handle; transfer decides whether this wrapper
		/// takes over the reference or only borrows it.
		/// </summary>
		protected ProfileFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>
		/// for
		/// </java-name>
		[global::Android.Runtime.Register ("for", "(Lcom/solvinia/TrustDefender/internal/P$O;Lcom/solvinia/TrustDefender/internal/X7$E;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[BLcom/solvinia/TrustDefender/StrongAuth$StrongAuthCallback;)Lcom/solvinia/TrustDefender/internal/X7$L;", "")]
		public static unsafe global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileResult BuildProfile (P.O p0, global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode p1, string p2, string p3, string p4, byte[] p5, global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallback p6)
		{
			// Lookup key for _members: the Java method name, a dot, then its JNI signature. It
			// must match the Java declaration exactly, or the static method lookup fails when the
			// call is made.
			const string __id = "for.(Lcom/solvinia/TrustDefender/internal/P$O;Lcom/solvinia/TrustDefender/internal/X7$E;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[BLcom/solvinia/TrustDefender/StrongAuth$StrongAuthCallback;)Lcom/solvinia/TrustDefender/internal/X7$L;";
			// Strings and the byte array become JNI local references before the try, so the
			// finally block can free them whether or not the Java call throws.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			// The managed bytes are copied into a fresh Java array; the Java method works on that
			// copy, not on p5 itself.
			IntPtr native_p5 = JNIEnv.NewArray (p5);
			try {
				// One stack slot per Java parameter; the slot order must follow the parameter
				// order in the signature in __id.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				// Object parameters pass their existing handle, and a null argument becomes
				// IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				// p1 and p6 are cast to Java.Lang.Object only to reach Handle; a null still maps
				// to a Java null.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue (native_p5);
				__args [6] = new JniArgumentValue ((p6 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p6).Handle);
				// Static call on the Java class; a Java exception thrown here comes out as a
				// managed exception, after the finally block has run.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef gives the returned local reference to the wrapper, which
				// becomes responsible for it; a null Java result yields a null ProfileResult.
				return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Local references occupy a per-thread table until freed; releasing them here
				// keeps repeated calls from filling it.
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
				// Only a non-null p5 produced a Java copy. Its contents are written back into p5
				// before the reference is freed, so any bytes the Java method changed are visible
				// to the caller.
				if (p5 != null) {
					JNIEnv.CopyArray (native_p5, p5);
					JNIEnv.DeleteLocalRef (native_p5);
				}
				// Keeps the managed wrappers reachable until the Java call is over, so no
				// finalizer can release a handle passed in __args while Java is still using it.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p5);
				global::System.GC.KeepAlive (p6);
			}
		}

		/// <java-name>
		/// int
		/// </java-name>
		[global::Android.Runtime.Register ("int", "(Lcom/solvinia/TrustDefender/internal/P$O;Lcom/solvinia/TrustDefender/internal/X7$E;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[BLcom/solvinia/TrustDefender/StrongAuth$StrongAuthCallback;)Lcom/solvinia/TrustDefender/internal/X7$L;", "")]
		public static unsafe global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileResult CreateProfile (P.O p0, global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode p1, string p2, string p3, string p4, byte[] p5, global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallback p6)
		{
			// Same marshalling and cleanup as BuildProfile, but the call targets the Java static
			// method named int with the same parameter list; it is a separate Java method from the
			// one named for.
			const string __id = "int.(Lcom/solvinia/TrustDefender/internal/P$O;Lcom/solvinia/TrustDefender/internal/X7$E;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[BLcom/solvinia/TrustDefender/StrongAuth$StrongAuthCallback;)Lcom/solvinia/TrustDefender/internal/X7$L;";
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			IntPtr native_p5 = JNIEnv.NewArray (p5);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue (native_p5);
				__args [6] = new JniArgumentValue ((p6 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p6).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
				// As in BuildProfile, p5 receives whatever the Java side wrote into its copy.
				if (p5 != null) {
					JNIEnv.CopyArray (native_p5, p5);
					JNIEnv.DeleteLocalRef (native_p5);
				}
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p5);
				global::System.GC.KeepAlive (p6);
			}
		}

		/// <java-name>
		/// int
		/// </java-name>
		[global::Android.Runtime.Register ("int", "(Lcom/solvinia/TrustDefender/internal/X7$W;)Lcom/solvinia/TrustDefender/internal/X7$L;", "")]
		public static unsafe global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileResult CreateProfile (global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind p0)
		{
			// Overload with a single enum parameter; its signature differs from the seven-argument
			// int method, so JNI resolves a separate Java method.
			const string __id = "int.(Lcom/solvinia/TrustDefender/internal/X7$W;)Lcom/solvinia/TrustDefender/internal/X7$L;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null TokenKind is passed to Java as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// No local references are created in this overload, so the only cleanup is keeping
				// p0 alive through the call.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Lookup table for the outer Java class; the static calls and the class_ref and
		/// ThresholdClass properties all resolve through it.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/X7", typeof (ProfileFactory));

		/// <summary>
		/// Managed view of a Java enum exposing three constants; each instance wraps an existing
		/// Java constant obtained through the static properties, Parse, ValueOf or Values.
		/// </summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/X7$E", DoNotGenerateAcw=true)]
		public sealed class ProfileMode
			: global::Java.Lang.Enum
		{
			/// <java-name>
			/// do
			/// </java-name>
			[global::Android.Runtime.Register ("do")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode First
			{
				// Reads the static enum field on each access and wraps the returned reference. The
				// Java constant is a single shared object, so repeated reads refer to the same
				// Java instance.
				get {
					const string __id = "do.Lcom/solvinia/TrustDefender/internal/X7$E;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <java-name>
			/// if
			/// </java-name>
			[global::Android.Runtime.Register ("if")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode Second
			{
				get {
					const string __id = "if.Lcom/solvinia/TrustDefender/internal/X7$E;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <java-name>
			/// new
			/// </java-name>
			[global::Android.Runtime.Register ("new")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode Third
			{
				get {
					const string __id = "new.Lcom/solvinia/TrustDefender/internal/X7$E;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Same peer plumbing as the outer class, but bound to the nested enum's own Java
			/// class.
			/// </summary>
			internal static new IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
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
			/// Internal, so managed code cannot make new enum values; it can only wrap the Java
			/// constants.
			/// </summary>
			internal ProfileMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			/// <summary>
			/// A separate table from the outer class's _members, because nested types resolve
			/// against their own Java class.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/X7$E", typeof (ProfileMode));

			/// <java-name>
			/// int
			/// </java-name>
			[global::Android.Runtime.Register ("int", "(Ljava/lang/String;)Lcom/solvinia/TrustDefender/internal/X7$E;", "")]
			public static unsafe global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode Parse (string p0)
			{
				// The string becomes a local reference that the finally block always frees. The
				// Java static method named int returns an enum value for it, and which strings it
				// accepts is decided on the Java side.
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("int.(Ljava/lang/String;)Lcom/solvinia/TrustDefender/internal/X7$E;", __args);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// <para>Returns the enum constant of this type with the specified name. The string must match exactly an identifier used to declare an enum constant in this type. (Extraneous whitespace characters are not permitted.)</para>
			/// </summary>
			/// <returns>
			///   <para>the enum constant with the specified name</para>
			/// </returns>
			/// <java-name>
			/// valueOf
			/// </java-name>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/solvinia/TrustDefender/internal/X7$E;", "")]
			public static unsafe global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode ValueOf (string name)
			{
				// Anything other than an exact constant name raises IllegalArgumentException on
				// the Java side, and a null name raises NullPointerException; either surfaces as a
				// managed exception.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/solvinia/TrustDefender/internal/X7$E;", __args);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// <para>Returns the enum constants of this type.</para>
			/// </summary>
			/// <returns>
			///   <para>the enum constants of this type</para>
			/// </returns>
			/// <java-name>
			/// values
			/// </java-name>
			[global::Android.Runtime.Register ("values", "()[Lcom/solvinia/TrustDefender/internal/X7$E;", "")]
			public static unsafe global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode[] Values ()
			{
				try {
					// The method takes no arguments, so null stands in for the argument buffer.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/solvinia/TrustDefender/internal/X7$E;", null);
					// GetArray copies the Java array into a new managed array of wrappers and
					// frees the returned reference. Java's values builds a new array on every
					// call, so changing the result affects no other caller.
					return (global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Solvinia.TrustDefender.Internal.ProfileFactory.ProfileMode));
				} finally {
				}
			}

		}

		/// <java-name> com/solvinia/TrustDefender/internal/X7$I </java-name>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/X7$I", DoNotGenerateAcw=true)]
		internal class IDataSourceInvoker
			: global::Java.Lang.Object, global::Solvinia.TrustDefender.Internal.ProfileFactory.IDataSource
		{

			/// <summary>
			/// Global reference to the runtime class of the wrapped object, not the interface. It
			/// is created in the constructor and released in Dispose, and the method IDs below are
			/// looked up against it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Delegates to Java.Lang.Object.GetObject, which picks the managed peer for the
			/// handle; the new modifier hides the inherited static GetObject.
			/// </summary>
			public static new Solvinia.TrustDefender.Internal.ProfileFactory.IDataSource GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Solvinia.TrustDefender.Internal.ProfileFactory.IDataSource> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor stores the handle, so an object that does not
			/// implement the Java interface is rejected with InvalidCastException before any
			/// wrapper exists. The message names the object's actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.solvinia.TrustDefender.internal.X7.I"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference, then zeroes it so a second Dispose skips the
			/// delete; the base call then deals with the object handle itself.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference. It is promoted to a global one so it stays
			/// valid across later calls and threads, and the local one is freed at once.
			/// </summary>
			public IDataSourceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
				this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for the Java-to-managed path of do()[B; it is built on first request
			/// and reused after that.
			/// </summary>
			static Delegate cb_do;
#pragma warning disable 0169
			/// <summary>
			/// Connector named in the interface's Register attribute for do()[B.
			/// JNINativeWrapper.CreateDelegate wraps n_Do so that a managed exception is passed
			/// back to Java rather than crossing the native boundary.
			/// </summary>
			static Delegate GetDoHandler ()
			{
				if (cb_do == null)
					cb_do = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Do);
				return cb_do;
			}

			/// <summary>
			/// Runs when Java calls do() on a managed implementation. It finds the managed object
			/// with DoNotTransfer, because Java still owns native__this. It then calls GetData and
			/// returns a new local reference to a Java copy of the bytes.
			/// </summary>
			static IntPtr n_Do (IntPtr jnienv, IntPtr native__this)
			{
				global::Solvinia.TrustDefender.Internal.ProfileFactory.IDataSource __this = global::Java.Lang.Object.GetObject<Solvinia.TrustDefender.Internal.ProfileFactory.IDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.NewArray (__this.GetData ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per invoker after the first call; it is resolved against class_ref,
			/// the wrapped object's own class.
			/// </summary>
			IntPtr id_do;
			/// <summary>
			/// Calls do() virtually on the wrapped object, so the Java class that implements the
			/// interface supplies the result. The returned Java array is copied into a managed byte
			/// array and its reference is freed.
			/// </summary>
			public unsafe byte[] GetData ()
			{
				if (id_do == IntPtr.Zero)
					id_do = JNIEnv.GetMethodID (class_ref, "do", "()[B");
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_do), JniHandleOwnership.TransferLocalRef, typeof (byte));
			}

			static Delegate cb_do_arrayB;
#pragma warning disable 0169
			/// <summary>
			/// Same lazy delegate pattern, for the overload that takes a byte array.
			/// </summary>
			static Delegate GetDo_arrayBHandler ()
			{
				if (cb_do_arrayB == null)
					cb_do_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Do_arrayB);
				return cb_do_arrayB;
			}

			/// <summary>
			/// Java-to-managed path for do([B)[B, where p0 is a managed copy of the Java array.
			/// After GetData returns, the copy is written back into the Java array, so in-place
			/// edits by the managed implementation reach the Java caller. A null Java array stays
			/// null and nothing is copied back.
			/// </summary>
			static IntPtr n_Do_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Solvinia.TrustDefender.Internal.ProfileFactory.IDataSource __this = global::Java.Lang.Object.GetObject<Solvinia.TrustDefender.Internal.ProfileFactory.IDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
				var __ret = global::Android.Runtime.JNIEnv.NewArray (__this.GetData (p0));
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_do_arrayB;
			/// <summary>
			/// Managed-to-Java path. The argument is copied into a Java array and the method is
			/// called virtually. The result is copied out, and only then is the argument's Java
			/// copy written back into p0 and freed.
			/// </summary>
			public unsafe byte[] GetData (byte[] p0)
			{
				if (id_do_arrayB == IntPtr.Zero)
					id_do_arrayB = JNIEnv.GetMethodID (class_ref, "do", "([B)[B");
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				var __rm = JNIEnv.CallObjectMethod  (Handle, id_do_arrayB, __args);
				var __ret = (byte[]) JNIEnv.GetArray (__rm, JniHandleOwnership.TransferLocalRef, typeof (byte));
				// Only a non-null p0 produced a Java array, so only then is there anything to copy
				// back and delete.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				return __ret;
			}

			static Delegate cb_for;
#pragma warning disable 0169
			/// <summary>
			/// Connector for for()[B, cached the same way as GetDoHandler.
			/// </summary>
			static Delegate GetForHandler ()
			{
				if (cb_for == null)
					cb_for = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_For);
				return cb_for;
			}

			/// <summary>
			/// Returns the managed implementation's GetExtraData bytes to Java as a new Java array.
			/// </summary>
			static IntPtr n_For (IntPtr jnienv, IntPtr native__this)
			{
				global::Solvinia.TrustDefender.Internal.ProfileFactory.IDataSource __this = global::Java.Lang.Object.GetObject<Solvinia.TrustDefender.Internal.ProfileFactory.IDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.NewArray (__this.GetExtraData ());
			}
#pragma warning restore 0169

			IntPtr id_for;
			/// <summary>
			/// Same lookup-and-copy path as GetData, against the Java method named for.
			/// </summary>
			public unsafe byte[] GetExtraData ()
			{
				if (id_for == IntPtr.Zero)
					id_for = JNIEnv.GetMethodID (class_ref, "for", "()[B");
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_for), JniHandleOwnership.TransferLocalRef, typeof (byte));
			}

			static Delegate cb_new;
#pragma warning disable 0169
			static Delegate GetNewHandler ()
			{
				if (cb_new == null)
					cb_new = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_New);
				return cb_new;
			}

			/// <summary>
			/// ToLocalJniHandle gives Java a local reference to the BigInteger's existing Java
			/// object instead of copying it; a null result becomes a Java null.
			/// </summary>
			static IntPtr n_New (IntPtr jnienv, IntPtr native__this)
			{
				global::Solvinia.TrustDefender.Internal.ProfileFactory.IDataSource __this = global::Java.Lang.Object.GetObject<Solvinia.TrustDefender.Internal.ProfileFactory.IDataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.GetNumber ());
			}
#pragma warning restore 0169

			IntPtr id_new;
			/// <summary>
			/// Wraps the returned BigInteger as a managed peer; the ! only quiets nullable
			/// analysis, so a null from Java still comes back as null.
			/// </summary>
			public unsafe global::Java.Math.BigInteger GetNumber ()
			{
				if (id_new == IntPtr.Zero)
					id_new = JNIEnv.GetMethodID (class_ref, "new", "()Ljava/math/BigInteger;");
				return global::Java.Lang.Object.GetObject<Java.Math.BigInteger> (JNIEnv.CallObjectMethod  (Handle, id_new), JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// Class of the Java interface itself, used by Validate; the instance field class_ref
			/// is different and holds the implementing class.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the implementing class rather than the interface class, unlike the other
			/// wrappers in this file.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/solvinia/TrustDefender/internal/X7$I", typeof (IDataSourceInvoker));
		}

		/// <summary>
		/// Wrapper for the object the factory methods return; it exposes two Java instance fields
		/// as read-write properties and declares no methods of its own.
		/// </summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/X7$L", DoNotGenerateAcw=true)]
		public sealed class ProfileResult : global::Java.Lang.Object {

			[global::Android.Runtime.Register ("int")]
			public string Token {
				// Each get reads the Java field again and converts it into a new managed string,
				// freeing the field's local reference; a null field gives null.
				get {
					const string __id = "int.Ljava/lang/String;";

					try {
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						return global::Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				// The value is copied into a Java string and stored in the field, and the
				// temporary reference is deleted; the field holds its own reference to the string.
				set {
					const string __id = "int.Ljava/lang/String;";
					IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Java field typed as the nested TokenKind enum, read and written like Token.
			/// </summary>
			[global::Android.Runtime.Register ("new")]
			public global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind Kind {
				get {
					const string __id = "new.Lcom/solvinia/TrustDefender/internal/X7$W;";

					try {
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				set {
					const string __id = "new.Lcom/solvinia/TrustDefender/internal/X7$W;";
					// ToLocalJniHandle makes a local reference to the existing enum object rather
					// than copying it; a null value stores a Java null.
					IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			internal static new IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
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
			/// Internal, so managed code obtains ProfileResult objects only by wrapping Java ones,
			/// as the factory methods do.
			/// </summary>
			internal ProfileResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/X7$L", typeof (ProfileResult));
		}

		/// <java-name> com/solvinia/TrustDefender/internal/X7$O </java-name>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/X7$O", DoNotGenerateAcw=true)]
		public sealed class DataSource
			: global::Java.Lang.Object, global::Solvinia.TrustDefender.Internal.ProfileFactory.IDataSource
		{

			/// <summary>
			/// Concrete Java class that implements the data-source interface; it uses the same peer
			/// plumbing as the outer class.
			/// </summary>
			internal static new IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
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

			internal DataSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/X7$O", typeof (DataSource));
			/// <java-name>
			/// do
			/// </java-name>
			[global::Android.Runtime.Register ("do", "()[B", "")]
			public unsafe byte[] GetData ()
			{
				// Non-virtual call that runs this Java class's own do() directly. The managed type
				// is sealed, so no managed subclass can override the method.
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("do.()[B", this, null);
					return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
				} finally {
				}
			}

			/// <java-name>
			/// do
			/// </java-name>
			[global::Android.Runtime.Register ("do", "([B)[B", "")]
			public unsafe byte[] GetData (byte[] p0)
			{
				// Same copy-in, copy-back contract as the invoker overload: p0 is sent as a Java
				// copy and refreshed from it afterwards, even when the call throws.
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("do.([B)[B", this, __args);
					return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
				} finally {
					if (p0 != null) {
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					}
					global::System.GC.KeepAlive (p0);
				}
			}

			/// <java-name>
			/// for
			/// </java-name>
			[global::Android.Runtime.Register ("for", "()[B", "")]
			public unsafe byte[] GetExtraData ()
			{
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("for.()[B", this, null);
					return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
				} finally {
				}
			}

			/// <java-name>
			/// new
			/// </java-name>
			[global::Android.Runtime.Register ("new", "()Ljava/math/BigInteger;", "")]
			public unsafe global::Java.Math.BigInteger GetNumber ()
			{
				// Wraps the returned BigInteger reference; as in the invoker, the ! does not stop
				// a null from coming through.
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("new.()Ljava/math/BigInteger;", this, null);
					return global::Java.Lang.Object.GetObject<Java.Math.BigInteger> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Managed view of a Java enum exposing ten constants, each read from a static field, plus
		/// two instance fields carried by each constant.
		/// </summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/X7$W", DoNotGenerateAcw=true)]
		public sealed class TokenKind
			: global::Java.Lang.Enum
		{
			/// <java-name>
			/// byte
			/// </java-name>
			[global::Android.Runtime.Register ("byte")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind First {
				// Returns the shared Java constant, so the instance properties read on it show
				// state shared by every holder of that constant.
				get {
					const string __id = "byte.Lcom/solvinia/TrustDefender/internal/X7$W;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <java-name>
			/// case
			/// </java-name>
			[global::Android.Runtime.Register ("case")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind Second {
				get {
					const string __id = "case.Lcom/solvinia/TrustDefender/internal/X7$W;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <java-name>
			/// char
			/// </java-name>
			[global::Android.Runtime.Register ("char")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind Third {
				get {
					const string __id = "char.Lcom/solvinia/TrustDefender/internal/X7$W;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <java-name>
			/// do
			/// </java-name>
			[global::Android.Runtime.Register ("do")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind Fourth {
				get {
					const string __id = "do.Lcom/solvinia/TrustDefender/internal/X7$W;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <java-name>
			/// else
			/// </java-name>
			[global::Android.Runtime.Register ("else")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind Fifth {
				get {
					const string __id = "else.Lcom/solvinia/TrustDefender/internal/X7$W;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <java-name>
			/// for
			/// </java-name>
			[global::Android.Runtime.Register ("for")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind Sixth {
				get {
					const string __id = "for.Lcom/solvinia/TrustDefender/internal/X7$W;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <java-name>
			/// if
			/// </java-name>
			[global::Android.Runtime.Register ("if")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind Seventh {
				get {
					const string __id = "if.Lcom/solvinia/TrustDefender/internal/X7$W;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <java-name>
			/// int
			/// </java-name>
			[global::Android.Runtime.Register ("int")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind Eighth {
				get {
					const string __id = "int.Lcom/solvinia/TrustDefender/internal/X7$W;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <java-name>
			/// long
			/// </java-name>
			[global::Android.Runtime.Register ("long")]
			public global::Solvinia.TrustDefender.THMStatusCode StatusCode {
				// Instance field on an enum constant. Each constant is a single Java object, so
				// setting this changes the value seen by all code that uses that constant.
				get {
					const string __id = "long.Lcom/solvinia/TrustDefender/THMStatusCode;";

					try {
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.THMStatusCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				// Passes a local reference to the existing Java object, stores it in the field and
				// frees the temporary reference.
				set {
					const string __id = "long.Lcom/solvinia/TrustDefender/THMStatusCode;";
					IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <java-name>
			/// new
			/// </java-name>
			[global::Android.Runtime.Register ("new")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind Ninth {
				get {
					const string __id = "new.Lcom/solvinia/TrustDefender/internal/X7$W;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <java-name>
			/// this
			/// </java-name>
			[global::Android.Runtime.Register ("this")]
			public string Description {
				// String field on each constant, returned as a fresh managed copy on every read.
				get {
					const string __id = "this.Ljava/lang/String;";

					try {
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						return global::Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				// Writes a new Java string into the constant's field; like StatusCode, the change
				// is visible through every reference to that constant.
				set {
					const string __id = "this.Ljava/lang/String;";
					IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <java-name>
			/// try
			/// </java-name>
			[global::Android.Runtime.Register ("try")]
			public static global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind Tenth {
				get {
					const string __id = "try.Lcom/solvinia/TrustDefender/internal/X7$W;";

					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			internal static new IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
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
			/// Internal, so the only instances are wrappers around the Java constants.
			/// </summary>
			internal TokenKind (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/X7$W", typeof (TokenKind));

			/// <summary>
			/// <para>Returns the enum constant of this type with the specified name. The string must match exactly an identifier used to declare an enum constant in this type. (Extraneous whitespace characters are not permitted.)</para>
			/// </summary>
			/// <returns>
			///   <para>the enum constant with the specified name</para>
			/// </returns>
			/// <java-name>
			/// valueOf
			/// </java-name>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/solvinia/TrustDefender/internal/X7$W;", "")]
			public static unsafe global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind ValueOf (string name)
			{
				// Same contract as ProfileMode.ValueOf, with the name's local reference freed in
				// finally.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/solvinia/TrustDefender/internal/X7$W;", __args);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// <para>Returns the enum constants of this type.</para>
			/// </summary>
			/// <returns>
			///   <para>the enum constants of this type</para>
			/// </returns>
			/// <java-name>
			/// values
			/// </java-name>
			[global::Android.Runtime.Register ("values", "()[Lcom/solvinia/TrustDefender/internal/X7$W;", "")]
			public static unsafe global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind[] Values ()
			{
				try {
					// Java's values returns the constants in their declaration order.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/solvinia/TrustDefender/internal/X7$W;", null);
					return (global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Solvinia.TrustDefender.Internal.ProfileFactory.TokenKind));
				} finally {
				}
			}
		}

		/// <java-name> com/solvinia/TrustDefender/internal/X7$I </java-name>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/X7$I", "", "Solvinia.TrustDefender.Internal.ProfileFactory/IDataSourceInvoker")]
		public interface IDataSource : Android.Runtime.IJavaObject, System.IDisposable
		{

			/// <java-name>
			/// do
			/// </java-name>
			[global::Android.Runtime.Register ("do", "()[B", "GetDoHandler:Solvinia.TrustDefender.Internal.ProfileFactory/IDataSourceInvoker, TrustDefender")]
			byte[] GetData ();

			/// <java-name>
			/// do
			/// </java-name>
			[global::Android.Runtime.Register ("do", "([B)[B", "GetDo_arrayBHandler:Solvinia.TrustDefender.Internal.ProfileFactory/IDataSourceInvoker, TrustDefender")]
			byte[] GetData (byte[] p0);

			/// <java-name>
			/// for
			/// </java-name>
			[global::Android.Runtime.Register ("for", "()[B", "GetForHandler:Solvinia.TrustDefender.Internal.ProfileFactory/IDataSourceInvoker, TrustDefender")]
			byte[] GetExtraData ();

			/// <java-name>
			/// new
			/// </java-name>
			[global::Android.Runtime.Register ("new", "()Ljava/math/BigInteger;", "GetNewHandler:Solvinia.TrustDefender.Internal.ProfileFactory/IDataSourceInvoker, TrustDefender")]
			global::Java.Math.BigInteger GetNumber ();

		}
	}
}
