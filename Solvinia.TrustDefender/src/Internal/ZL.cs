/*
 * Binds a concrete Java class that implements the XU.IK interface. It has two methods returning
 * strings and a void method taking a P.O and a string. Its nested class L implements Java's
 * InvocationHandler, the callback type used by java.lang.reflect.Proxy, and forwards invoke to the
 * Java side. Strings and arrays cross the boundary as Java local references that each method
 * creates and releases itself. Arrays are copied out before the call and copied back afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace Solvinia.TrustDefender.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='ZL']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/ZL", DoNotGenerateAcw=true)]
	public class ZL : global::Java.Lang.Object, global::Solvinia.TrustDefender.Internal.XU.IK {

		/// <summary>
		/// The new modifier hides the inherited member of the same name, so ZL's own Java class
		/// handle is returned.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Every call below looks up its Java method in this table by its __id name-and-signature
		/// string.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/ZL", typeof (ZL));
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
		/// Used when the runtime wraps an existing Java ZL; it does not run the Java constructor.
		/// </summary>
		protected ZL (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='ZL']/constructor[@name='ZL' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ZL () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Already set when an existing Java instance is only being wrapped, so no second
			// instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The Java object is allocated for the actual managed type, its handle is stored,
				// and only then does FinishCreateInstance run the no-argument constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='ZL']/method[@name='do' and count(parameter)=0]"
		[Register ("do", "()Ljava/lang/String;", "")]
		public unsafe string Do ()
		{
			const string __id = "do.()Ljava/lang/String;";
			try {
				// The Java string comes back as a local reference; GetString copies it into a .NET
				// string and frees the reference, and a null Java string becomes null.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='ZL']/method[@name='new' and count(parameter)=0]"
		[Register ("new", "()Ljava/lang/String;", "")]
		public unsafe string New ()
		{
			const string __id = "new.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converted exactly as in Do; the two differ only in which Java method the id
				// names.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='ZL']/method[@name='new' and count(parameter)=2 and parameter[1][@type='com.solvinia.TrustDefender.internal.P.O'] and parameter[2][@type='java.lang.String']]"
		[Register ("new", "(Lcom/solvinia/TrustDefender/internal/P$O;Ljava/lang/String;)V", "")]
		public unsafe void New (global::Solvinia.TrustDefender.Internal.P.O p0, string p1)
		{
			const string __id = "new.(Lcom/solvinia/TrustDefender/internal/P$O;Ljava/lang/String;)V";
			// The Java copy of p1 is made before the try so that the finally always has the
			// reference to delete.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// This method owns the reference, and leaving it would fill the thread's local
				// reference table on repeated calls.
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Wrapper for the nested Java class; only the runtime creates instances, through the
		/// internal constructor.
		/// </summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/ZL$L", DoNotGenerateAcw=true)]
		public sealed class L : global::Java.Lang.Object, global::Java.Lang.Reflect.IInvocationHandler {

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/ZL$L", typeof (L));
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal L (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='ZL']/class[@name='L']/method[@name='invoke' and count(parameter)=3 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.reflect.Method'] and parameter[3][@type='java.lang.Object[]']]"
			[Register ("invoke", "(Ljava/lang/Object;Ljava/lang/reflect/Method;[Ljava/lang/Object;)Ljava/lang/Object;", "")]
			public unsafe global::Java.Lang.Object Invoke (global::Java.Lang.Object proxy, global::Java.Lang.Reflect.Method method, global::Java.Lang.Object[] args)
			{
				const string __id = "invoke.(Ljava/lang/Object;Ljava/lang/reflect/Method;[Ljava/lang/Object;)Ljava/lang/Object;";
				// Copies the managed array into a new Java array for the call; a null args is
				// passed as a JNI null reference.
				IntPtr native_args = JNIEnv.NewArray (args);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue ((proxy == null) ? IntPtr.Zero : ((global::Java.Lang.Object) proxy).Handle);
					__args [1] = new JniArgumentValue ((method == null) ? IntPtr.Zero : ((global::Java.Lang.Object) method).Handle);
					__args [2] = new JniArgumentValue (native_args);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// Whatever invoke returns, including null, is wrapped as a plain
					// Java.Lang.Object, and callers cast it to the type they expect.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// A Java array exists only when args was not null, so only then is there
					// anything to copy back or delete.
					if (args != null) {
						// The array is copied back first so that any element Java replaced during
						// invoke shows in the managed array, and only then is the Java array
						// freed.
						JNIEnv.CopyArray (native_args, args);
						JNIEnv.DeleteLocalRef (native_args);
					}
					// All three arguments stay reachable until Java has finished with their
					// handles.
					GC.KeepAlive (proxy);
					GC.KeepAlive (method);
					GC.KeepAlive (args);
				}
			}

		}
	}
}
