/*
 * Binds the Java class com/solvinia/TrustDefender/internal/K and exposes its String instance field
 * if as the Value property. Besides the handle constructor used to wrap existing Java objects, it
 * has a public no-argument constructor. That constructor creates a new Java K object, so managed
 * code can make an instance and then set Value on it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='K']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/K", DoNotGenerateAcw = true)]
	public class ValueHolder : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='K']/field[@name='if']"
		[Register("if")]
		public unsafe string Value
		{
			get
			{
				const string __id = "if.Ljava/lang/String;";

				// Every get is a JNI read of the Java field, and the local reference is released
				// by GetString through TransferLocalRef.
				var __v = _members.InstanceFields.GetObjectValue(__id, this);
				return Android.Runtime.JNIEnv.GetString(__v.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			set
			{
				const string __id = "if.Ljava/lang/String;";

				// Copies value into a new Java String; the local reference is freed in finally
				// once the field holds the object.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString(value);
				try
				{
					_members.InstanceFields.SetValue(__id, this, new Java.Interop.JniObjectReference(native_value));
				}
				finally
				{
					Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
				}

			}
		}

		internal static new IntPtr class_ref
		{
			get
			{
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		protected ValueHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		internal static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers("com/solvinia/TrustDefender/internal/K", typeof(Solvinia.TrustDefender.Internal.ValueHolder));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='K']/constructor[@name='K' and count(parameter)=0]"
		[Register(".ctor", "()V", "")]
		public unsafe ValueHolder() : base(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Creation is skipped when a handle is already set, which is the case when the runtime
			// builds the managed peer for an instance Java created.
			if (Handle != IntPtr.Zero)
				return;

			try
			{
				// The Java object is obtained first. SetHandle then binds it and takes over the
				// local reference, and only after that does FinishCreateInstance run the ()V
				// constructor on it.
				var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
				SetHandle(__r.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance("()V", this, null);
			}
			finally
			{
			}
		}

	}
}
