/*
 * Lets managed code call an abstract Java class when the runtime hands back an instance whose
 * concrete Java type has no managed binding of its own. The runtime wraps such a handle in
 * XUInvoker. Each override packs its one argument into a JNI argument block and dispatches through
 * the shared _members table by name and signature. It then turns any returned reference into a
 * managed wrapper. Because the calls go through InvokeAbstract*Method, the Java object's own
 * overriding implementation is what runs.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace Solvinia.TrustDefender.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='XU']"
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/XU", DoNotGenerateAcw=true)]
	internal class XUInvoker : global::Solvinia.TrustDefender.Internal.XU {

		/// <summary>
		/// Used by the runtime to wrap an existing Java reference; transfer says whether this
		/// wrapper takes over that reference or leaves it with the caller.
		/// </summary>
		public XUInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Tied to the Java class XU but to the managed XUInvoker type; every method below resolves
		/// its Java method here through its __id string.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/solvinia/TrustDefender/internal/XU", typeof (XUInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='XU']/method[@name='for' and count(parameter)=1 and parameter[1][@type='com.solvinia.TrustDefender.Config']]"
		[Register ("for", "(Lcom/solvinia/TrustDefender/Config;)Lcom/solvinia/TrustDefender/internal/HF;", "GetFor_Lcom_solvinia_TrustDefender_Config_Handler")]
		public unsafe override global::Solvinia.TrustDefender.Internal.HF For (global::Solvinia.TrustDefender.Config p0)
		{
			// The id joins the Java method name and its JNI signature with a dot; the signature
			// must match the Java declaration exactly or the lookup fails when the call is made.
			const string __id = "for.(Lcom/solvinia/TrustDefender/Config;)Lcom/solvinia/TrustDefender/internal/HF;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Config is sent as a JNI null reference, so the Java method alone decides
				// what null means.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// The result arrives as a local reference; TransferLocalRef hands it to the
				// wrapper, which becomes responsible for releasing it.
				return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.HF> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeping p0 reachable until after the call stops the collector from finalizing
				// its wrapper, and releasing the Java handle, while Java is still using the
				// argument.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='XU']/method[@name='if' and count(parameter)=1 and parameter[1][@type='com.solvinia.TrustDefender.Config']]"
		[Register ("if", "(Lcom/solvinia/TrustDefender/Config;)V", "GetIf_Lcom_solvinia_TrustDefender_Config_Handler")]
		public unsafe override void If (global::Solvinia.TrustDefender.Config p0)
		{
			const string __id = "if.(Lcom/solvinia/TrustDefender/Config;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Same argument handling as For, with no result to convert back.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='XU']/method[@name='if' and count(parameter)=1 and parameter[1][@type='com.solvinia.TrustDefender.internal.P.O']]"
		[Register ("if", "(Lcom/solvinia/TrustDefender/internal/P$O;)V", "GetIf_Lcom_solvinia_TrustDefender_internal_P_O_Handler")]
		public unsafe override void If (global::Solvinia.TrustDefender.Internal.P.O p0)
		{
			// Same Java name as the overload above; only the signature after the dot tells the two
			// apart, so each id must keep its own parameter type.
			const string __id = "if.(Lcom/solvinia/TrustDefender/internal/P$O;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender.internal']/class[@name='XU']/method[@name='int' and count(parameter)=1 and parameter[1][@type='com.solvinia.TrustDefender.internal.P.O']]"
		[Register ("int", "(Lcom/solvinia/TrustDefender/internal/P$O;)Lcom/solvinia/TrustDefender/internal/K;", "GetInt_Lcom_solvinia_TrustDefender_internal_P_O_Handler")]
		public unsafe override global::Solvinia.TrustDefender.Internal.K Int (global::Solvinia.TrustDefender.Internal.P.O p0)
		{
			const string __id = "int.(Lcom/solvinia/TrustDefender/internal/P$O;)Lcom/solvinia/TrustDefender/internal/K;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// The returned local reference is wrapped and released the same way as in For.
				return global::Java.Lang.Object.GetObject<global::Solvinia.TrustDefender.Internal.K> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

	}
}
