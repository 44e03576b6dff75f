/*
 * Exposes one static Java method of the class registered as com/solvinia/TrustDefender/internal/I,
 * which takes a byte array, a signed byte and a long. Its only constructor takes a JNI handle, so
 * managed code can wrap an existing Java object but cannot create one.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='I']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/I", DoNotGenerateAcw = true)]
	public class BufferWriter : global::Java.Lang.Object
	{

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

		protected BufferWriter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='I']/method[@name='if' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='byte'] and parameter[3][@type='long']]"
		[Register("if", "([BBJ)V", "")]
		public static unsafe void Write(byte[] p0, sbyte p1, long p2)
		{
			// The managed array is copied into a new Java byte[] so the Java side can read and
			// write it; in the signature ([BBJ)V, p1 is a Java byte (B) and p2 a long (J).
			var native_p0 = JNIEnv.NewArray(p0);
			try
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue[3];
				__args[0] = new JniArgumentValue(native_p0);
				__args[1] = new JniArgumentValue(p1);
				__args[2] = new JniArgumentValue(p2);
				_members.StaticMethods.InvokeVoidMethod("if.([BBJ)V", __args);
			}
			finally
			{
				// When p0 is not null, anything Java wrote into its copy is copied back into p0,
				// so the caller sees the changes in place. The local reference is then released.
				if (p0 != null)
				{
					JNIEnv.CopyArray(native_p0, p0);
					JNIEnv.DeleteLocalRef(native_p0);
				}
				GC.KeepAlive(p0);
			}
		}

		internal static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers("com/solvinia/TrustDefender/internal/I", typeof(Solvinia.TrustDefender.Internal.BufferWriter));
	}
}
