using Android.Runtime;

namespace Solvinia.TrustDefender {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.solvinia.TrustDefender']/interface[@name='EndNotifier']"
	[Register ("com/solvinia/TrustDefender/EndNotifier", "", "Solvinia.TrustDefender.IEndNotifierInvoker")]
	public interface IEndNotifier : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvinia.TrustDefender']/interface[@name='EndNotifier']/method[@name='complete' and count(parameter)=1 and parameter[1][@type='com.solvinia.TrustDefender.Profile.Result']]"
		[Register ("complete", "(Lcom/solvinia/TrustDefender/Profile$Result;)V", "GetComplete_Lcom_solvinia_TrustDefender_Profile_Result_Handler:Solvinia.TrustDefender.IEndNotifierInvoker, TrustDefender")]
		void Complete (global::Solvinia.TrustDefender.Profile.Result p0);

	}
}
