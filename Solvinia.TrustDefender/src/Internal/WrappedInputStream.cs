/*
 * Binds the Java class com/solvinia/TrustDefender/internal/E, a FilterInputStream subclass that
 * managed code can build around a System.IO.Stream. The constructor adapts the stream to a Java
 * InputStream and passes it, with five numeric arguments, to the Java constructor. Because the
 * class is sealed, every stream method calls E's own Java implementation with a nonvirtual call
 * instead of going through virtual dispatch.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='E']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/E", DoNotGenerateAcw=true)]
	public sealed class WrappedInputStream : global::Java.IO.FilterInputStream {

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
		/// Used when Java hands an existing E object to managed code. It is internal, so other
		/// assemblies can create instances only through the six-argument constructor.
		/// </summary>
		internal WrappedInputStream (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers ("com/solvinia/TrustDefender/internal/E", typeof (Solvinia.TrustDefender.Internal.WrappedInputStream));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='E']/constructor[@name='E' and count(parameter)=6 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='short'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
		[Register (".ctor", "(Ljava/io/InputStream;IISII)V", "")]
		public unsafe WrappedInputStream (global::System.IO.Stream p0, int p1, int p2, short p3, int p4, int p5) : base (IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means the peer came from the Java side, so no second Java
			// object is made.
			if (Handle != IntPtr.Zero)
				return;

			// InputStreamAdapter yields a Java InputStream local reference backed by p0. The Java
			// object keeps its own reference, so this local one is deleted in finally.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				// p3 is passed as a Java short (S), matching the fourth slot of the signature
				// (Ljava/io/InputStream;IISII)V.
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				// The Java object is obtained and bound to this wrapper by SetHandle; only then
				// does FinishCreateInstance run the constructor with the same six arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/io/InputStream;IISII)V", GetType (), __args);
				SetHandle (__r.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/io/InputStream;IISII)V", this, __args);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				// Keeps p0 reachable until Java construction has finished.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='E']/method[@name='available' and count(parameter)=0]"
		[Register ("available", "()I", "")]
		public sealed override unsafe int Available ()
		{
			try {
				// Nonvirtual because the class is sealed: this calls E's own available() directly.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("available.()I", this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='E']/method[@name='markSupported' and count(parameter)=0]"
		[Register ("markSupported", "()Z", "")]
		public sealed override unsafe bool MarkSupported ()
		{
			try {
				// Returns E's own answer to markSupported(), again without virtual dispatch.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("markSupported.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='E']/method[@name='read' and count(parameter)=0]"
		[Register ("read", "()I", "")]
		public sealed override unsafe int Read ()
		{
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("read.()I", this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='E']/method[@name='read' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("read", "([BII)I", "")]
		public sealed override unsafe int Read (byte[] p0, int p1, int p2)
		{
			// p0 is copied into a new Java byte[]. As in InputStream.read, p1 is the start offset
			// in that array and p2 the most bytes to read.
			var native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("read.([BII)I", this, __args);
				return __rm;
			} finally {
				// Copies what Java wrote back into p0. For example, with p1 = 4 and a return of 3,
				// p0[4]..p0[6] hold the new bytes. The whole array is copied back, not only that
				// range.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='E']/method[@name='skip' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("skip", "(J)J", "")]
		public sealed override unsafe long Skip (long p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Returns the number of bytes E reports as actually skipped, which can be less
				// than p0.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method ("skip.(J)J", this, __args);
				return __rm;
			} finally {
			}
		}

	}
}
