/*
 * Binds the abstract Java class com/solvinia/TrustDefender/internal/HF, whose abstract method
 * new(IZ)V appears here as Notify. Managed subclasses implement Notify, and Java reaches them
 * through the handler named in the Register attribute. GetNew_IZHandler supplies a delegate to
 * n_New_IZ, which looks up the managed peer of the Java object and forwards both arguments.
 * NewListenerInvoker covers the reverse case, a Java HF object with no managed subclass, by
 * sending Notify back to the Java implementation. The protected Label property reads and writes
 * the instance's Java String field byte.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='HF']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/HF", DoNotGenerateAcw=true)]
	public abstract class NewListener : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='HF']/field[@name='byte']"
		[Register ("byte")]
		protected unsafe string Label {
			get {
				const string __id = "byte.Ljava/lang/String;";
			
		// Read live from the Java field each time; GetString frees the local reference after
		// conversion.
		var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return Android.Runtime.JNIEnv.GetString (__v.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "byte.Ljava/lang/String;";
			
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

		protected NewListener (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/HF", typeof (Solvinia.TrustDefender.Internal.NewListener));

		/// <summary>
		/// Delegate cached for all subclasses, so every registration of the handler reuses one
		/// instance.
		/// </summary>
		static Delegate cb_new_IZ;
#pragma warning disable 0649
		static Delegate GetNew_IZHandler ()
		{
			// Built on first request. JNINativeWrapper wraps n_New_IZ so that a managed exception
			// is routed through the runtime's handler instead of unwinding directly into Java
			// frames.
			if (cb_new_IZ == null)
				cb_new_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool>) n_New_IZ);
			return cb_new_IZ;
		}

		static void n_New_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			// DoNotTransfer, because the handle belongs to the Java caller. GetObject returns the
			// existing managed peer, so Notify runs on the subclass instance.
			Solvinia.TrustDefender.Internal.NewListener __this = global::Java.Lang.Object.GetObject<Solvinia.TrustDefender.Internal.NewListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Notify (p0, p1);
		}
#pragma warning restore 0649

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='HF']/method[@name='new' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("new", "(IZ)V", "GetNew_IZHandler")]
		public abstract void Notify (int p0, bool p1);

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='HF']"
	[Register ("com/solvinia/TrustDefender/internal/HF", DoNotGenerateAcw=true)]
	internal class NewListenerInvoker : global::Solvinia.TrustDefender.Internal.NewListener {

		/// <summary>
		/// Constructor the runtime uses to wrap a Java HF object whose class has no managed
		/// counterpart.
		/// </summary>
		public NewListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		internal static readonly Java.Interop.JniPeerMembers _members = new Java.Interop.JniPeerMembers ("com/solvinia/TrustDefender/internal/HF", typeof (NewListenerInvoker));
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='HF']/method[@name='new' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("new", "(IZ)V", "GetNew_IZHandler")]
		public override unsafe void Notify (int p0, bool p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// InvokeAbstractVoidMethod dispatches virtually on the Java object, so the Java
				// subclass's own new(IZ)V is the one that runs.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("new.(IZ)V", this, __args);
			} finally {
			}
		}

	}

}
