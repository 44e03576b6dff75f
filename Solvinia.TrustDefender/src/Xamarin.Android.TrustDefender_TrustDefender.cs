/*
 * Lets C# code use the Java class com/solvinia/TrustDefender/StrongAuth and its nested types
 * through JNI, with each managed type wrapping a Java object or class. Each type keeps a static
 * _members table that names its Java class, and every field read, constructor call and method call
 * resolves through that table by name and JNI signature. StrongAuth exposes string key constants,
 * AuthenticationStatus wraps the Java enum of outcomes, and StrongAuthConfiguration builds a Java
 * configuration object whose setters return a Java configuration object. The two invoker classes
 * run in both directions: they call into Java objects that implement the callback interfaces, and
 * they carry the static handlers that Java uses to reach C# implementations.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender {
	/// <summary>
	/// <para>This object allows the application to access Strong Auth functionality.</para>
	/// </summary>
	/// <java-name>
	/// com/solvinia/TrustDefender/StrongAuth
	/// </java-name>
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/StrongAuth", DoNotGenerateAcw=true)]
	public class StrongAuth : global::Java.Lang.Object {
		/// <java-name>
		/// AUTH_ACTION
		/// </java-name>
		[global::Android.Runtime.Register ("AUTH_ACTION")]
		public const string AuthAction = (string) "auth_action";

		/// <java-name>
		/// AUTH_CONTEXT
		/// </java-name>
		[global::Android.Runtime.Register ("AUTH_CONTEXT")]
		public const string AuthContext = (string) "auth_context";

		/// <java-name>
		/// AUTH_METHOD
		/// </java-name>
		[global::Android.Runtime.Register ("AUTH_METHOD")]
		public const string AuthMethod = (string) "auth_method";

		/// <java-name>
		/// AUTH_PROMPT
		/// </java-name>
		[global::Android.Runtime.Register ("AUTH_PROMPT")]
		public const string AuthPrompt = (string) "auth_prompt";

		/// <java-name>
		/// AUTH_SESSION
		/// </java-name>
		[global::Android.Runtime.Register ("AUTH_SESSION")]
		public const string AuthSession = (string) "auth_session";

		/// <java-name>
		/// AUTH_TITLE
		/// </java-name>
		[global::Android.Runtime.Register ("AUTH_TITLE")]
		public const string AuthTitle = (string) "title";

		/// <summary>
		/// Raw JNI handle of the Java class, taken from _members, so it is valid once the static
		/// _members initializer has run.
		/// </summary>
		internal static new System.IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the runtime this type's own member table so that calls resolve against StrongAuth,
		/// not a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tie this wrapper to its Java class and managed type for
		/// the runtime's member lookup.
		/// </summary>
		protected override unsafe global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference. The transfer value decides whether this wrapper takes
		/// over and later frees the reference or leaves it to its current owner.
		/// </summary>
		protected StrongAuth (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Member table for StrongAuth, keyed by its JNI class name, and shared by every property
		/// above.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/StrongAuth", typeof (global::Solvinia.TrustDefender.StrongAuth));

		/// <java-name>
		/// com/solvinia/TrustDefender/StrongAuth$AuthenticationStatus
		/// </java-name>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/StrongAuth$AuthenticationStatus", DoNotGenerateAcw=true)]
		public sealed class AuthenticationStatus : global::Java.Lang.Enum {

			/// <java-name>
			/// THM_STRONG_AUTH_CANCELLED
			/// </java-name>
			[global::Android.Runtime.Register ("THM_STRONG_AUTH_CANCELLED")]
			public static global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus ThmStrongAuthCancelled {
				// Reads the static Java field on each access instead of caching it.
				// TransferLocalRef lets the returned wrapper own and free the local reference that
				// the field read produced.
				get {
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus> (_members.StaticFields.GetObjectValue ("THM_STRONG_AUTH_CANCELLED.Lcom/solvinia/TrustDefender/StrongAuth$AuthenticationStatus;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// THM_STRONG_AUTH_FAILED
			/// </java-name>
			[global::Android.Runtime.Register ("THM_STRONG_AUTH_FAILED")]
			public static global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus ThmStrongAuthFailed {
				get {
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus> (_members.StaticFields.GetObjectValue ("THM_STRONG_AUTH_FAILED.Lcom/solvinia/TrustDefender/StrongAuth$AuthenticationStatus;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// THM_STRONG_AUTH_NOT_POSSIBLE
			/// </java-name>
			[global::Android.Runtime.Register ("THM_STRONG_AUTH_NOT_POSSIBLE")]
			public static global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus ThmStrongAuthNotPossible {
				get {
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus> (_members.StaticFields.GetObjectValue ("THM_STRONG_AUTH_NOT_POSSIBLE.Lcom/solvinia/TrustDefender/StrongAuth$AuthenticationStatus;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// THM_STRONG_AUTH_OK
			/// </java-name>
			[global::Android.Runtime.Register ("THM_STRONG_AUTH_OK")]
			public static global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus ThmStrongAuthOk {
				get {
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus> (_members.StaticFields.GetObjectValue ("THM_STRONG_AUTH_OK.Lcom/solvinia/TrustDefender/StrongAuth$AuthenticationStatus;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same peer plumbing as the outer class, but resolved through the enum's own _members,
			/// which is declared at the end of this class.
			/// </summary>
			internal static new System.IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override unsafe global::System.IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so wrappers come only from the runtime, the static properties, ValueOf or
			/// Values, never from user code.
			/// </summary>
			internal AuthenticationStatus (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <java-name>
			/// valueOf
			/// </java-name>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$AuthenticationStatus;", "")]
			public static unsafe global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus ValueOf (string name)
			{
				// The Java string is a local reference, and the finally block frees it even when
				// the Java call throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls the static Java valueOf. A Java enum's valueOf rejects a name that
					// matches no constant by throwing, so an unknown name does not return null
					// here.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$AuthenticationStatus;", __args);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees only the argument string. The result's reference was already handed to
					// the wrapper through TransferLocalRef.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <java-name>
			/// values
			/// </java-name>
			[global::Android.Runtime.Register ("values", "()[Lcom/solvinia/TrustDefender/StrongAuth$AuthenticationStatus;", "")]
			public static unsafe global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus[] Values ()
			{
				try {
					// values() takes no arguments, so a null argument array is passed. Java
					// returns a fresh array on each call.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/solvinia/TrustDefender/StrongAuth$AuthenticationStatus;", null);
					// Converts the Java array into a managed array, wrapping each element as
					// AuthenticationStatus, and frees the array's local reference as part of the
					// conversion.
					return (global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus));
				} finally {
				}
			}

			/// <summary>
			/// Member table for the nested enum. Its JNI name uses '$' because the Java enum is
			/// nested inside StrongAuth.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/StrongAuth$AuthenticationStatus", typeof (global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus));
		}

		/// <java-name>
		/// com/solvinia/TrustDefender/StrongAuth$StrongAuthCallback
		/// </java-name>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/StrongAuth$StrongAuthCallback", DoNotGenerateAcw=true)]
		internal class IStrongAuthCallbackInvoker : global::Java.Lang.Object, global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallback {

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object, not the interface
			/// class. It is set in the constructor and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Handle of the Java interface class itself, used only by Validate to check that the
			/// object implements the interface.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Unlike the ordinary wrappers, this returns the object's runtime class, so method
			/// lookups resolve against the class that actually implements callIntent.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the existing managed wrapper for the handle or creates one, so Java
			/// references can be turned into IStrongAuthCallback values.
			/// </summary>
			public static global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallback GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallback> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor call, before the wrapper takes the handle. A Java
			/// object that does not implement StrongAuth$StrongAuthCallback raises
			/// InvalidCastException, and the message names its actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.solvinia.TrustDefender.StrongAuth.StrongAuthCallback"));
				return handle;
			}

			/// <summary>
			/// Releases the cached global class reference before base disposal. Zeroing the field
			/// makes a second Dispose skip the DeleteGlobalRef.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs first, so an incompatible handle fails before any class reference is
			/// taken.
			/// </summary>
			public IStrongAuthCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference that is valid only in the current JNI
				// frame. It is promoted to a global reference so later calls can still use it, and
				// then the local one is freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for the Java-to-C# callIntent entry point, built on first request
			/// and reused afterwards.
			/// </summary>
			static Delegate cb_callIntent_Landroid_content_Intent_;
#pragma warning disable 0169
			/// <summary>
			/// Connector named in the Register attribute on IStrongAuthCallback.CallIntent. It
			/// wraps n_CallIntent so it can be bound as the Java native method, and it creates the
			/// wrapper only once.
			/// </summary>
			static Delegate GetCallIntent_Landroid_content_Intent_Handler ()
			{
				if (cb_callIntent_Landroid_content_Intent_ == null)
					cb_callIntent_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CallIntent_Landroid_content_Intent_);
				return cb_callIntent_Landroid_content_Intent_;
			}

			/// <summary>
			/// Entry point when Java calls callIntent on a Java object backed by a managed
			/// implementation. It finds the managed object, wraps the Intent and returns the int
			/// result to Java.
			/// </summary>
			static int n_CallIntent_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// DoNotTransfer because Java still owns the references it passed in. The '!' only
				// tells the compiler that a wrapper is expected here.
				global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallback __this = global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.CallIntent (p0);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache of the callIntent method ID. It is looked up lazily against
			/// class_ref, so each instance matches its own concrete Java class.
			/// </summary>
			IntPtr id_callIntent_Landroid_content_Intent_;
			public unsafe int CallIntent (global::Android.Content.Intent? p0)
			{
				if (id_callIntent_Landroid_content_Intent_ == IntPtr.Zero)
					id_callIntent_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "callIntent", "(Landroid/content/Intent;)I");
				// The Intent is passed by its Java handle in a one-slot stack array, and
				// CallIntMethod makes a virtual call, so the Java implementation's override runs.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				int __ret = JNIEnv.CallIntMethod (Handle, id_callIntent_Landroid_content_Intent_, __args);
				return __ret;
			}

			/// <summary>
			/// Plain JniPeerMembers with the invoker as managed type. It supplies java_class_ref
			/// for Validate.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members =  new global::Java.Interop.JniPeerMembers ("com/solvinia/TrustDefender/StrongAuth$StrongAuthCallback", typeof (global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallbackInvoker));
		}

		/// <java-name>
		/// com/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration
		/// </java-name>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration", DoNotGenerateAcw=true)]
		public sealed class StrongAuthConfiguration : global::Java.Lang.Object {

			internal static new System.IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override unsafe global::System.IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal StrongAuthConfiguration (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Constructs a new Java StrongAuth$StrongAuthConfiguration with its no-argument
			/// constructor.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe StrongAuthConfiguration () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero handle means the base constructor has already attached a Java
				// instance, so creating another one would orphan it.
				if (Handle != IntPtr.Zero)
					return;

				try {

					// StartCreateInstance allocates the Java object and SetHandle attaches it to
					// this wrapper. FinishCreateInstance then runs the Java constructor, so the
					// handle is in place before any Java code can call back into this object.
					var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// Builds the configuration in one call. The arguments go to Java in this order:
			/// action, method, session, context, title, prompt.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
			public unsafe StrongAuthConfiguration (string? auth_action, string? auth_method, string? auth_session, string? auth_context, string? auth_title, string? auth_prompt) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// Each string becomes a Java local reference before the try block, and all six are
				// freed in the finally block whether construction succeeds or fails.
				IntPtr native_auth_action = JNIEnv.NewString (auth_action);
				IntPtr native_auth_method = JNIEnv.NewString (auth_method);
				IntPtr native_auth_session = JNIEnv.NewString (auth_session);
				IntPtr native_auth_context = JNIEnv.NewString (auth_context);
				IntPtr native_auth_title = JNIEnv.NewString (auth_title);
				IntPtr native_auth_prompt = JNIEnv.NewString (auth_prompt);
				try {
					// The slot order in the argument array must match the Java constructor
					// signature, because a swap would silently assign a value to the wrong field.
					JniArgumentValue* __args = stackalloc JniArgumentValue [6];
					__args [0] = new JniArgumentValue (native_auth_action);
					__args [1] = new JniArgumentValue (native_auth_method);
					__args [2] = new JniArgumentValue (native_auth_session);
					__args [3] = new JniArgumentValue (native_auth_context);
					__args [4] = new JniArgumentValue (native_auth_title);
					__args [5] = new JniArgumentValue (native_auth_prompt);
					// Same two-phase creation as the no-argument constructor, with the six strings
					// passed to both phases.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_auth_action);
					JNIEnv.DeleteLocalRef (native_auth_method);
					JNIEnv.DeleteLocalRef (native_auth_session);
					JNIEnv.DeleteLocalRef (native_auth_context);
					JNIEnv.DeleteLocalRef (native_auth_title);
					JNIEnv.DeleteLocalRef (native_auth_prompt);
				}
			}

			/// <summary>
			/// Calls the Java setter nonvirtually on the declared class and wraps whatever
			/// configuration object Java returns, so calls can be chained as long as Java returns a
			/// configuration.
			/// </summary>
			[global::Android.Runtime.Register ("setAuthAction", "(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;", "")]
			public unsafe global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration SetAuthAction (string? auth_action)
			{
				IntPtr native_auth_action = JNIEnv.NewString (auth_action);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_auth_action);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setAuthAction.(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;", this, __args);
					// The result comes through GetObject, which may or may not give back this same
					// managed instance, so callers should use the returned value.
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the argument string in the finally block, while the returned object's
					// reference stays owned by its wrapper.
					JNIEnv.DeleteLocalRef (native_auth_action);
				}
			}

			/// <summary>
			/// Same pattern as SetAuthAction, for the auth context field.
			/// </summary>
			[global::Android.Runtime.Register ("setAuthContext", "(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;", "")]
			public unsafe global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration SetAuthContext (string? auth_context)
			{
				IntPtr native_auth_context = JNIEnv.NewString (auth_context);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_auth_context);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setAuthContext.(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_auth_context);
				}
			}

			/// <summary>
			/// Same pattern as SetAuthAction, for the auth method field.
			/// </summary>
			[global::Android.Runtime.Register ("setAuthMethod", "(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;", "")]
			public unsafe global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration SetAuthMethod (string? auth_method)
			{
				IntPtr native_auth_method = JNIEnv.NewString (auth_method);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_auth_method);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setAuthMethod.(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_auth_method);
				}
			}

			/// <summary>
			/// Same pattern as SetAuthAction, for the auth prompt field.
			/// </summary>
			[global::Android.Runtime.Register ("setAuthPrompt", "(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;", "")]
			public unsafe global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration SetAuthPrompt (string? auth_prompt)
			{
				IntPtr native_auth_prompt = JNIEnv.NewString (auth_prompt);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_auth_prompt);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setAuthPrompt.(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_auth_prompt);
				}
			}

			/// <summary>
			/// Same pattern as SetAuthAction, for the auth session field.
			/// </summary>
			[global::Android.Runtime.Register ("setAuthSession", "(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;", "")]
			public unsafe global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration SetAuthSession (string? auth_session)
			{
				IntPtr native_auth_session = JNIEnv.NewString (auth_session);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_auth_session);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setAuthSession.(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_auth_session);
				}
			}

			/// <summary>
			/// Same pattern as SetAuthAction, for the auth title field.
			/// </summary>
			[global::Android.Runtime.Register ("setAuthTitle", "(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;", "")]
			public unsafe global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration SetAuthTitle (string? auth_title)
			{
				IntPtr native_auth_title = JNIEnv.NewString (auth_title);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_auth_title);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setAuthTitle.(Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_auth_title);
				}
			}

			/// <summary>
			/// Member table that every constructor and setter above resolves through, by method
			/// name plus JNI signature.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration", typeof (global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration));
		}

		/// <summary>
		/// Maps the Java callback interface to this managed interface. The invoker type named here
		/// wraps Java objects that implement it when they reach C#.
		/// </summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/StrongAuth$StrongAuthCallback", "", "Solvinia.TrustDefender.StrongAuth/IStrongAuthCallbackInvoker")]
		public interface IStrongAuthCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable {

			/// <summary>
			/// The third argument names the connector and the TrustDefender assembly the runtime
			/// uses to expose a managed implementation's CallIntent to Java.
			/// </summary>
			[global::Android.Runtime.Register ("callIntent", "(Landroid/content/Intent;)I", "GetCallIntent_Landroid_content_Intent_Handler:Solvinia.TrustDefender.StrongAuth/IStrongAuthCallbackInvoker, TrustDefender")]
			int CallIntent (global::Android.Content.Intent? p0);

		}

		/// <java-name>
		/// com/solvinia/TrustDefender/StrongAuth$StrongAuthPromptCallback
		/// </java-name>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/StrongAuth$StrongAuthPromptCallback", DoNotGenerateAcw=true)]
		internal class IStrongAuthPromptCallbackInvoker : global::Java.Lang.Object, global::Solvinia.TrustDefender.StrongAuth.IStrongAuthPromptCallback {

			/// <summary>
			/// Global reference to the wrapped object's concrete Java class. It serves as
			/// ThresholdClass and is the class used for both method-ID lookups below.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static global::Solvinia.TrustDefender.StrongAuth.IStrongAuthPromptCallback GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.IStrongAuthPromptCallback> (handle, transfer);
			}

			/// <summary>
			/// Checks against StrongAuth$StrongAuthPromptCallback, so an object that implements
			/// only the base callback interface is rejected here.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.solvinia.TrustDefender.StrongAuth.StrongAuthPromptCallback"));
				return handle;
			}

			/// <summary>
			/// Same release order as the other invoker: drop the class global reference, zero it,
			/// then dispose the base.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Same validate-then-promote sequence as IStrongAuthCallbackInvoker, which keeps
			/// class_ref usable across calls.
			/// </summary>
			public IStrongAuthPromptCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for the Java-to-C# prompt entry point.
			/// </summary>
			static Delegate cb_prompt_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Connector named by IStrongAuthPromptCallback.Prompt's Register attribute. It creates
			/// the wrapped delegate on first use.
			/// </summary>
			static Delegate GetPrompt_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_prompt_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_prompt_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Prompt_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
				return cb_prompt_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Java calls this entry point for prompt on a managed implementation. It converts the
			/// three Java strings to C# strings, calls Prompt, and hands the resulting status back
			/// to Java.
			/// </summary>
			static IntPtr n_Prompt_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Solvinia.TrustDefender.StrongAuth.IStrongAuthPromptCallback __this = global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.IStrongAuthPromptCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetString with DoNotTransfer copies the text and leaves the Java strings to
				// their caller.
				string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string? p2 = Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus? __ret = __this.Prompt (p0, p1, p2);
				// Returns the status as a new local JNI reference for Java to receive as the
				// method's result.
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Prompt's method ID is cached per instance and resolved against class_ref on the
			/// first call.
			/// </summary>
			IntPtr id_prompt_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			public unsafe global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus? Prompt (string? p0, string? p1, string? p2)
			{
				if (id_prompt_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_prompt_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "prompt", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$AuthenticationStatus;");
				// Creates the three argument strings as local references, which are freed after
				// the call below completes.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				// CallObjectMethod returns a local reference to the status, and TransferLocalRef
				// makes the wrapper own and later free it.
				global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus __ret = global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus> (JNIEnv.CallObjectMethod (Handle, id_prompt_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				return __ret;
			}

			/// <summary>
			/// The prompt interface extends IStrongAuthCallback, so this invoker needs its own
			/// callIntent connector and delegate cache as well.
			/// </summary>
			static Delegate cb_callIntent_Landroid_content_Intent_;
#pragma warning disable 0169
			static Delegate GetCallIntent_Landroid_content_Intent_Handler ()
			{
				if (cb_callIntent_Landroid_content_Intent_ == null)
					cb_callIntent_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CallIntent_Landroid_content_Intent_);
				return cb_callIntent_Landroid_content_Intent_;
			}

			/// <summary>
			/// Same unwrapping as IStrongAuthCallbackInvoker's handler, but it resolves the managed
			/// target as IStrongAuthPromptCallback.
			/// </summary>
			static int n_CallIntent_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Solvinia.TrustDefender.StrongAuth.IStrongAuthPromptCallback __this = global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.IStrongAuthPromptCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.CallIntent (p0);
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_callIntent_Landroid_content_Intent_;
			/// <summary>
			/// Forwards callIntent to the wrapped Java object through the concrete class's method
			/// ID, which is cached after the first lookup.
			/// </summary>
			public unsafe int CallIntent (global::Android.Content.Intent? p0)
			{
				if (id_callIntent_Landroid_content_Intent_ == IntPtr.Zero)
					id_callIntent_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "callIntent", "(Landroid/content/Intent;)I");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				int __ret = JNIEnv.CallIntMethod (Handle, id_callIntent_Landroid_content_Intent_, __args);
				return __ret;
			}

			/// <summary>
			/// Member table whose Java class supplies java_class_ref for Validate, and whose
			/// managed type is the invoker.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members =  new global::Java.Interop.JniPeerMembers ("com/solvinia/TrustDefender/StrongAuth$StrongAuthPromptCallback", typeof (global::Solvinia.TrustDefender.StrongAuth.IStrongAuthPromptCallbackInvoker));
		}

		/// <summary>
		/// Maps StrongAuth$StrongAuthPromptCallback to this interface. Because it inherits
		/// IStrongAuthCallback, implementers must supply both Prompt and CallIntent.
		/// </summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/StrongAuth$StrongAuthPromptCallback", "", "Solvinia.TrustDefender.StrongAuth/IStrongAuthPromptCallbackInvoker")]
		public interface IStrongAuthPromptCallback : global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallback {

			/// <summary>
			/// Takes three strings and returns an AuthenticationStatus, and the connector named
			/// here routes Java's prompt calls to a managed implementation.
			/// </summary>
			[global::Android.Runtime.Register ("prompt", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/solvinia/TrustDefender/StrongAuth$AuthenticationStatus;", "GetPrompt_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Solvinia.TrustDefender.StrongAuth/IStrongAuthPromptCallbackInvoker, TrustDefender")]
			global::Solvinia.TrustDefender.StrongAuth.AuthenticationStatus? Prompt (string? p0, string? p1, string? p2);

		}
	}
}
