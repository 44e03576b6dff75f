/*
 * Binds a Java class to .NET by forwarding managed calls to Java through the shared _members
 * table, keyed by "name.signature" strings. Calls from Java into overridable methods come back
 * through static n_ callbacks. The Get...Handler method named in each Register attribute creates
 * that callback's delegate lazily and caches it in a static field. The fields "do" and "new" are
 * read and written directly on the Java object. The sealed If, For and Int overrides call Java
 * nonvirtually, so this class's own Java code always runs.
 */
using System;
using Android.Runtime;
using Android.Content;
using Java.Interop;
using Solvinia.TrustDefender.Internal;
using Java.Lang;
using Java.Util;

namespace Solvinia.TrustDefender
{
    [global::Android.Runtime.Register("com/solvinia/TrustDefender/TrustDefender", DoNotGenerateAcw = true)]
    public class TrustDefenderMain : global::Solvinia.TrustDefender.Internal.TrustDefenderBase
    {
        /// <summary>
        /// Every member below looks up its Java field or method here by a string. A string that
        /// does not match the Java signature fails only when that member is first used, not at
        /// compile time.
        /// </summary>
        internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/TrustDefender", typeof (TrustDefenderMain));

        /// <summary>
        /// Each of these three cached delegates stays null until its Get...Handler first runs, then
        /// is reused for the life of the process.
        /// </summary>
        static Delegate cb_init_Landroid_content_Context_Ljava_lang_String_;
        static Delegate cb_processStrongAuthMessage_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthConfiguration_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_;
        static Delegate cb_processStrongAuthMessage_Ljava_lang_Object_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_;
        /// <summary>
        /// Accesses the Java instance field "do" directly; no Java getter or setter is called.
        /// </summary>
        [Android.Runtime.Register("do")]
        public Java.Util.Timer Do {
            get {
                const string __id = "do.Ljava/util/Timer;";

			// The field value comes back as a local reference, which GetObject takes over with
			// TransferLocalRef, so nothing is left to free. A null Java field gives a null Timer.
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<Java.Util.Timer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "do.Ljava/util/Timer;";
                // A fresh local reference is made for the value and deleted in finally whether or
                // not SetValue throws. The Java field holds its own reference once set.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Accesses the Java int field "new"; being primitive, it needs no reference management in
        /// either direction.
        /// </summary>
        [Android.Runtime.Register("new")]
        public int New {
            get {
                const string __id = "new.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
			return __v;
            }
            set {
                const string __id = "new.I";

					_members.InstanceFields.SetValue (__id, this, value);
            }
        }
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

        /// <summary>
        /// ThresholdClass and ThresholdType tell the binding runtime which Java class and managed
        /// type this binding level stands for when it routes calls for subclasses.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object; with no public constructor, instances come from Instance
        /// or from Java.
        /// </summary>
        protected TrustDefenderMain (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {}

		/// <summary>
		/// `new` hides the base class's Instance so callers get the derived type. Each read calls
		/// Java's static getInstance and converts the returned local reference, freeing it through
		/// TransferLocalRef.
		/// </summary>
		public static new TrustDefenderMain Instance {
			[Android.Runtime.Register ("getInstance", "()Lcom/solvinia/TrustDefender/TrustDefender;", "GetGetInstanceHandler")]
			get {
				var __id = "getInstance.()Lcom/solvinia/TrustDefender/TrustDefender;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return global::Java.Lang.Object.GetObject<Solvinia.TrustDefender.TrustDefenderMain> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

        /// <summary>
        /// The runtime calls this by the name given in Init's Register attribute when it registers
        /// natives for a Java subclass that overrides init. The delegate is built once, then served
        /// from the cache.
        /// </summary>
        static Delegate GetInit_Landroid_content_Context_Ljava_lang_String_Handler ()
        {
            if (cb_init_Landroid_content_Context_Ljava_lang_String_ == null)
                cb_init_Landroid_content_Context_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Init_Landroid_content_Context_Ljava_lang_String_);
            return cb_init_Landroid_content_Context_Ljava_lang_String_;
        }

        /// <summary>
        /// Java calls this when init is overridden in managed code. The incoming references are
        /// borrowed, hence DoNotTransfer, and are not freed here. Init is then dispatched virtually
        /// to the managed override.
        /// </summary>
        static void n_Init_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_orgId)
        {
            var __this = global::Java.Lang.Object.GetObject<Solvinia.TrustDefender.TrustDefenderMain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
            var orgId = JNIEnv.GetString (native_orgId, JniHandleOwnership.DoNotTransfer);
            __this.Init (context, orgId);
        }

        [Android.Runtime.Register("init", "(Landroid/content/Context;Ljava/lang/String;)V", "GetInit_Landroid_content_Context_Ljava_lang_String_Handler")]
        public virtual unsafe void Init (global::Android.Content.Context context, string orgId)
        {
            // orgId needs a new local string reference, deleted in finally. context already has a
            // handle and is passed as is, with null becoming IntPtr.Zero.
            IntPtr native_orgId = JNIEnv.NewString (orgId);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                __args [1] = new JniArgumentValue (native_orgId);
                // Virtual dispatch lets a Java override of init run, and a managed override is
                // reached back through n_Init.
                _members.InstanceMethods.InvokeVirtualVoidMethod ("init.(Landroid/content/Context;Ljava/lang/String;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_orgId);
				// Keeps the context peer alive until the Java call returns, so its handle stays
				// valid for the whole call.
				GC.KeepAlive (context);
            }
        }

        /// <summary>
        /// Same lazy-cache pattern as Init's handler, for the overload taking a configuration
        /// object. A separate field keeps the two overloads' delegates apart.
        /// </summary>
        static Delegate GetProcessStrongAuthMessage_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthConfiguration_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_Handler ()
        {
            if (cb_processStrongAuthMessage_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthConfiguration_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_ == null)
                cb_processStrongAuthMessage_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthConfiguration_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ProcessStrongAuthMessage_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthConfiguration_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_);
            return cb_processStrongAuthMessage_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthConfiguration_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_;
        }

        /// <summary>
        /// Converts the three borrowed references to managed peers and calls the managed method.
        /// The string result becomes a new local reference returned to Java.
        /// </summary>
        static IntPtr n_ProcessStrongAuthMessage_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthConfiguration_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_strongAuthConfiguration, IntPtr native_promptCallback, IntPtr native_endNotifier)
        {
            var __this = global::Java.Lang.Object.GetObject<Solvinia.TrustDefender.TrustDefenderMain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var strongAuthConfiguration = global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration> (native_strongAuthConfiguration, JniHandleOwnership.DoNotTransfer);
            var promptCallback = global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallback> (native_promptCallback, JniHandleOwnership.DoNotTransfer);
            var endNotifier = global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.IEndNotifier> (native_endNotifier, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.NewString (__this.ProcessStrongAuthMessage (strongAuthConfiguration, promptCallback, endNotifier));
            return __ret;
        }

        /// <summary>
        /// Both ProcessStrongAuthMessage overloads share a Java name, so only the signature string
        /// in __id decides which Java method runs. Here the first argument is the configuration
        /// type.
        /// </summary>
        [Android.Runtime.Register("processStrongAuthMessage", "(Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthCallback;Lcom/solvinia/TrustDefender/EndNotifier;)Ljava/lang/String;", "GetProcessStrongAuthMessage_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthConfiguration_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_Handler")]
        public virtual unsafe string ProcessStrongAuthMessage (global::Solvinia.TrustDefender.StrongAuth.StrongAuthConfiguration strongAuthConfiguration, global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallback promptCallback, global::Solvinia.TrustDefender.IEndNotifier endNotifier)
        {
            const string __id = "processStrongAuthMessage.(Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration;Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthCallback;Lcom/solvinia/TrustDefender/EndNotifier;)Ljava/lang/String;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                // Each argument passes its existing handle, or IntPtr.Zero for null, so no
                // references are created here and none need freeing.
                __args [0] = new JniArgumentValue ((strongAuthConfiguration == null) ? IntPtr.Zero : ((global::Java.Lang.Object) strongAuthConfiguration).Handle);
                __args [1] = new JniArgumentValue ((promptCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) promptCallback).Handle);
                __args [2] = new JniArgumentValue ((endNotifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) endNotifier).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // GetString copies the Java string and frees the local reference. A null Java
                // result returns null.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
				GC.KeepAlive (strongAuthConfiguration);
				GC.KeepAlive (promptCallback);
				GC.KeepAlive (endNotifier);
            }
        }

        /// <summary>
        /// Caches the delegate for the overload whose first parameter is a plain Java object.
        /// </summary>
        static Delegate GetProcessStrongAuthMessage_Ljava_lang_Object_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_Handler ()
        {
            if (cb_processStrongAuthMessage_Ljava_lang_Object_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_ == null)
                cb_processStrongAuthMessage_Ljava_lang_Object_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ProcessStrongAuthMessage_Ljava_lang_Object_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_);
            return cb_processStrongAuthMessage_Ljava_lang_Object_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_;
        }

        /// <summary>
        /// The message arrives as a plain Java object and is wrapped without any type conversion
        /// before the managed overload is called.
        /// </summary>
        static IntPtr n_ProcessStrongAuthMessage_Ljava_lang_Object_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_firebaseMessage, IntPtr native_promptCallback, IntPtr native_endNotifier)
        {
            var __this = global::Java.Lang.Object.GetObject<Solvinia.TrustDefender.TrustDefenderMain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var firebaseMessage = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_firebaseMessage, JniHandleOwnership.DoNotTransfer);
            var promptCallback = global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallback> (native_promptCallback, JniHandleOwnership.DoNotTransfer);
            var endNotifier = global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.IEndNotifier> (native_endNotifier, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.NewString (__this.ProcessStrongAuthMessage (firebaseMessage, promptCallback, endNotifier));
            return __ret;
        }

        /// <summary>
        /// This overload accepts any Java object as the message and passes its handle through
        /// unchanged.
        /// </summary>
        [Android.Runtime.Register("processStrongAuthMessage", "(Ljava/lang/Object;Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthCallback;Lcom/solvinia/TrustDefender/EndNotifier;)Ljava/lang/String;", "GetProcessStrongAuthMessage_Ljava_lang_Object_Lcom_solvinia_TrustDefender_StrongAuth_StrongAuthCallback_Lcom_solvinia_TrustDefender_EndNotifier_Handler")]
        public virtual unsafe string ProcessStrongAuthMessage (global::Java.Lang.Object firebaseMessage, global::Solvinia.TrustDefender.StrongAuth.IStrongAuthCallback promptCallback, global::Solvinia.TrustDefender.IEndNotifier endNotifier)
        {
            const string __id = "processStrongAuthMessage.(Ljava/lang/Object;Lcom/solvinia/TrustDefender/StrongAuth$StrongAuthCallback;Lcom/solvinia/TrustDefender/EndNotifier;)Ljava/lang/String;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue ((firebaseMessage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) firebaseMessage).Handle);
                __args [1] = new JniArgumentValue ((promptCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) promptCallback).Handle);
                __args [2] = new JniArgumentValue ((endNotifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) endNotifier).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
				// All three arguments are kept alive until Java returns, because only their raw
				// handles went into __args.
				GC.KeepAlive (firebaseMessage);
				GC.KeepAlive (promptCallback);
				GC.KeepAlive (endNotifier);
            }
        }

        /// <summary>
        /// These overrides are sealed and use nonvirtual calls, so this class's Java implementation
        /// runs even on a subclass instance. The empty handler argument in Register means Java
        /// cannot route these calls back to managed code.
        /// </summary>
        [Android.Runtime.Register("if", "(Lcom/solvinia/TrustDefender/internal/P$O;)V", "")]
        public sealed override unsafe void If (global::Solvinia.TrustDefender.Internal.DefenderBridge.AppContextHolder contextHolder)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((contextHolder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) contextHolder).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("if.(Lcom/solvinia/TrustDefender/internal/P$O;)V", this, __args);
            } finally {
				GC.KeepAlive (contextHolder);
            }
        }

        /// <summary>
        /// Overload of If selected by its Config parameter type in the signature string.
        /// </summary>
        [Android.Runtime.Register("if", "(Lcom/solvinia/TrustDefender/Config;)V", "")]
        public sealed override unsafe void If (global::Solvinia.TrustDefender.Config config)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((config == null) ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("if.(Lcom/solvinia/TrustDefender/Config;)V", this, __args);
            } finally {
				GC.KeepAlive (config);
            }
        }

        /// <summary>
        /// The returned local reference is wrapped as a NewListener and freed through
        /// TransferLocalRef. A null Java result gives null.
        /// </summary>
        [Android.Runtime.Register("for", "(Lcom/solvinia/TrustDefender/Config;)Lcom/solvinia/TrustDefender/internal/HF;", "")]
        public sealed override unsafe global::Solvinia.TrustDefender.Internal.NewListener For (global::Solvinia.TrustDefender.Config config)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((config == null) ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("for.(Lcom/solvinia/TrustDefender/Config;)Lcom/solvinia/TrustDefender/internal/HF;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.NewListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
				GC.KeepAlive (config);
            }
        }

        /// <summary>
        /// Same pattern as For, taking a context holder and wrapping the result as a ValueHolder.
        /// </summary>
        [Android.Runtime.Register("int", "(Lcom/solvinia/TrustDefender/internal/P$O;)Lcom/solvinia/TrustDefender/internal/K;", "")]
        public sealed override unsafe global::Solvinia.TrustDefender.Internal.ValueHolder Int (global::Solvinia.TrustDefender.Internal.DefenderBridge.AppContextHolder contextHolder)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((contextHolder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) contextHolder).Handle);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("int.(Lcom/solvinia/TrustDefender/internal/P$O;)Lcom/solvinia/TrustDefender/internal/K;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.ValueHolder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
				GC.KeepAlive (contextHolder);
            }
        }
    }
}
