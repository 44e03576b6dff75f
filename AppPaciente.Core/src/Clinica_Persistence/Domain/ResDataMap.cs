namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class ResDataMap : ResData
    {
        public string AUTHORIZATION_CODE { get; set; }
        public string CARD { get; set; }
        public string TRANSACTION_DATE { get; set; }
        public string TRANSACTION_ID { get; set; }
    }
}
