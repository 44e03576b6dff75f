/*
 * Shapes a session request: channel and amount, both strings, plus antifraud data with the client
 * IP and merchant-defined fields.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class SessionRequestModel
    {
        public string channel { get; set; }
        public string amount { get; set; }
        public Antifraud antifraud { get; set; }

    }

    public class MerchantDefineData
    {
        /// <summary>
        /// Each MDD value is an optional string; none is set or checked here.
        /// </summary>
        public string MDD4 { get; set; }
        public string MDD21 { get; set; }
        public string MDD32 { get; set; }
        public string MDD33 { get; set; }
        public string MDD34 { get; set; }
        public string MDD75 { get; set; }
        public string MDD77 { get; set; }
    }

    public class Antifraud
    {
        public string clientIp { get; set; }
        public MerchantDefineData merchantDefineData { get; set; }
    }
}
