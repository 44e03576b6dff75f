/*
 * Wraps a Java object implementing the EndNotifier interface so managed code can call its complete
 * method through JNI, and routes Java calls on that method to a managed implementation. The
 * constructor checks the instance's type, then keeps a global reference to its class. Complete
 * uses that reference to look up the method ID once and caches it, and Dispose releases the
 * reference. Calls from Java enter through the static n_Complete callback, which finds the managed
 * objects for the receiver and argument and forwards to Complete.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender {
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/EndNotifier", DoNotGenerateAcw = true)]
	internal class IEndNotifierInvoker : global::Java.Lang.Object, global::Solvinia.TrustDefender.IEndNotifier {

		static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		IntPtr class_ref;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => class_ref;

		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		public static IEndNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject<IEndNotifier> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor takes the handle, so a mismatched object raises
			// InvalidCastException before any wrapper exists.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				            JNIEnv.GetClassNameFromInstance (handle), "com.solvinia.TrustDefender.EndNotifier"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			// Zeroing after deletion keeps a repeated Dispose from freeing the same global
			// reference twice.
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IEndNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Local references last only for the current JNI frame, so the class is promoted to a
			// global reference and the local one freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_complete_Lcom_solvinia_TrustDefender_Profile_Result_;
#pragma warning disable 0169
		static Delegate GetComplete_Lcom_solvinia_TrustDefender_Profile_Result_Handler ()
		{
			// Created once and kept in a static field, so the same delegate is reused and stays
			// reachable while native code holds it.
			if (cb_complete_Lcom_solvinia_TrustDefender_Profile_Result_ == null)
				cb_complete_Lcom_solvinia_TrustDefender_Profile_Result_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Complete_Lcom_solvinia_TrustDefender_Profile_Result_);
			return cb_complete_Lcom_solvinia_TrustDefender_Profile_Result_;
		}

		static void n_Complete_Lcom_solvinia_TrustDefender_Profile_Result_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer because both handles stay owned by the JNI caller.
			var __this = global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.IEndNotifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<Profile.Result> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Complete (p0);
		}
#pragma warning restore 0169

		IntPtr id_complete_Lcom_solvinia_TrustDefender_Profile_Result_;
		public unsafe void Complete (Profile.Result p0)
		{
			// The ID is resolved from this instance's own class on first call and reused
			// afterwards.
			if (id_complete_Lcom_solvinia_TrustDefender_Profile_Result_ == IntPtr.Zero)
				id_complete_Lcom_solvinia_TrustDefender_Profile_Result_ = JNIEnv.GetMethodID (class_ref, "complete", "(Lcom/solvinia/TrustDefender/Profile$Result;)V");
			JValue* __args = stackalloc JValue [1];
			// A null result is passed to Java as a null reference.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_complete_Lcom_solvinia_TrustDefender_Profile_Result_, __args);
		}


		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/solvinia/TrustDefender/EndNotifier", typeof (IEndNotifierInvoker));
	}

}
