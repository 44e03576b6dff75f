/*
 * Holds the app's shared settings and lookup codes in one static class: a login flag and an agent
 * object, local database names, payment gateway endpoints and merchant credentials, REST base
 * addresses, numeric appointment state and specialty codes, text codes that pick message entries,
 * and two inline image strings. Two methods turn a site code, a modality number and a patient type
 * code into one of the message codes below, or an empty string when nothing matches. Every field
 * is public, static and writable, so a value assigned anywhere is what every later reader and both
 * methods see.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    /// <summary>
    /// Static, so it is never instantiated; its members live for the whole process and are shared
    /// by every caller, with no locking around the writable ones.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Starts as false, the default for a bool auto-property, until some caller sets it.
        /// </summary>
        public static bool isUserLoggedIn { get; set; }
        /// <summary>
        /// Starts as null, the default for a reference-type auto-property, so readers must handle
        /// null until a value is assigned.
        /// </summary>
        public static SgAgenteJson stSgAgenteJson { get; set; }

        /// <summary>
        /// Maps a site code to a message header code by exact match. For example, "0001" yields
        /// MSJCITAS_C, "0002" yields MSJCITAS_P, and anything else, including "1" or "0001 ",
        /// yields an empty string.
        /// </summary>
        public static string CodigoMensajeSede(string codigoSede) {
            // string.Equals(string) compares ordinally and case-sensitively. A null codigoSede
            // throws NullReferenceException here rather than falling through to the empty result.
            if (codigoSede.Equals("0001"))
                return Constants.MISHEADER_MSJCITA_CLINICA;
            else if (codigoSede.Equals("0002"))
                return Constants.MISHEADER_MSJCITA_POLICLINICO;
            else
                return "";
        }
        /// <summary>
        /// Picks the detail code for the first pre-payment message by testing site, then modality
        /// (1 or 2), then patient type (TAC_SEG, TAC_PAR or TAC_OTR) in a fixed chain. For example,
        /// ("0001", 1, "TAC_PAR") gives RC_PRP_P01, ("0001", 2, "TAC_SEG") gives RC_TLS_P01, and
        /// ("0002", 1, any of the three) gives RC_PR_P01. Site "0002" with modality 2 always gives
        /// RC_TL_P01, and so do site "0001" with TAC_OTR at modality 1 and TAC_PAR or TAC_OTR at
        /// modality 2. Modality 3, or an unknown type, gives "". A null codigoSede throws. A null
        /// tipoPaciente throws only once site and modality have matched, because &amp;&amp;
        /// short-circuits. The method returns each field's current value, so reassigning a field
        /// changes what it returns.
        /// </summary>
        public static string MSG_INFO_PREVIO_PAGO_1(string codigoSede, int modalidad, string tipoPaciente)
        {
            //CLINICA
            //PRES
            if (codigoSede.Equals("0001") && modalidad == 1 && tipoPaciente.Equals("TAC_SEG"))
                return Constants.MISDET_MSJCITA_CLINICA_SEGURO_INFO_PREVIO_PAGO_1;
            else if (codigoSede.Equals("0001") && modalidad == 1 && tipoPaciente.Equals("TAC_PAR"))
                return Constants.MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_PREVIO_PAGO_1;
            else if (codigoSede.Equals("0001") && modalidad == 1 && tipoPaciente.Equals("TAC_OTR"))
                return Constants.MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_PREVIO_PAGO_1;

            //TELE
            else if (codigoSede.Equals("0001") && modalidad == 2 && tipoPaciente.Equals("TAC_SEG"))
                return Constants.MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_PAGO_1;
            else if (codigoSede.Equals("0001") && modalidad == 2 && tipoPaciente.Equals("TAC_PAR"))
                return Constants.MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_PREVIO_PAGO_1;
            else if (codigoSede.Equals("0001") && modalidad == 2 && tipoPaciente.Equals("TAC_OTR"))
                return Constants.MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_PREVIO_PAGO_1;

            //AMB POLICLINICO
            //PRES
            else if (codigoSede.Equals("0002") && modalidad == 1 && tipoPaciente.Equals("TAC_SEG"))
                return Constants.MISDET_MSJCITA_POLICLINICO_PRESENCIAL_PARTICULAR_INFO_PREVIO_PAGO_1;
            else if (codigoSede.Equals("0002") && modalidad == 1 && tipoPaciente.Equals("TAC_PAR"))
                return Constants.MISDET_MSJCITA_POLICLINICO_PRESENCIAL_PARTICULAR_INFO_PREVIO_PAGO_1;
            else if (codigoSede.Equals("0002") && modalidad == 1 && tipoPaciente.Equals("TAC_OTR"))
                return Constants.MISDET_MSJCITA_POLICLINICO_PRESENCIAL_PARTICULAR_INFO_PREVIO_PAGO_1;

            //TELE
            else if (codigoSede.Equals("0002") && modalidad == 2 && tipoPaciente.Equals("TAC_SEG"))
                return Constants.MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_PREVIO_PAGO_1;
            else if (codigoSede.Equals("0002") && modalidad == 2 && tipoPaciente.Equals("TAC_PAR"))
                return Constants.MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_PREVIO_PAGO_1;
            else if (codigoSede.Equals("0002") && modalidad == 2 && tipoPaciente.Equals("TAC_OTR"))
                return Constants.MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_PREVIO_PAGO_1;
            else
                return "";
        }
        /// <summary>
        /// Starts false and can be changed by any code, since it is a plain static field.
        /// </summary>
        public static bool isServidor = false;

        /// <summary>
        /// Name of the local database, used together with the username and password on the next two
        /// lines.
        /// </summary>
        public static string dbServidorName = "dbPacienteLocal";
        /// <summary>
        /// Paired with password below, for the database named by dbServidorName.
        /// </summary>
        public static string username = "Xamarin";
        /// <summary>
        /// Kept as a plain public string, so it stays in memory for the life of the process.
        /// </summary>
        public static string password = "<DB_PASSWORD>";


        //visa
        public static string visaModoPrueba = "N";
        /// <summary>
        /// Test-environment endpoint for the payment gateway's security keys. Its production
        /// counterpart is on the next line, and the two share the same path.
        /// </summary>
        public static string pruebaUrlVisaSeguridad = "https://apitestenv.vnforapps.com/api.security/v2/security/keys";
        /// <summary>
        /// Same path as the test endpoint above, on the production host.
        /// </summary>
        public static string produccionUrlVisaSeguridad = "https://apiprod.vnforapps.com/api.security/v2/security/keys";

        /// <summary>
        /// Holds only a host name and trailing slash, with no scheme. The scheme is kept separately
        /// in protocoloVisa, so a complete address needs both parts joined.
        /// </summary>
        public static string pruebaUrlVisaPostCompra = "apitestenv.vnforapps.com/";
        /// <summary>
        /// Production counterpart of the host above, in the same scheme-less form.
        /// </summary>
        public static string produccionUrlVisaPostCompra = "apiprod.vnforapps.com/";
        /// <summary>
        /// Scheme prefix kept apart from the two post-purchase hosts above.
        /// </summary>
        public static string protocoloVisa = "https://";

        /// <summary>
        /// Holds the one-letter value "C". It is a writable string, so nothing here limits which
        /// letters it can take.
        /// </summary>
        public static string visaClinicaOPoclinica = "C";

        /// <summary>
        /// Test merchant identifier, grouped with the user and key on the next two lines as one
        /// credential set.
        /// </summary>
        public static string pruebaVisaCodeComercio = "<VISA_TEST_MERCHANT_ID>";
        /// <summary>
        /// User for the test credential set.
        /// </summary>
        public static string pruebaVisaUsuario = "visa.test@payments.example";
        /// <summary>
        /// Key for the test credential set.
        /// </summary>
        public static string pruebaVisaClave = "<VISA_TEST_PASSWORD>";

        /// <summary>
        /// First of three production credential sets. Each set has a merchant identifier, a user
        /// and a key.
        /// </summary>
        public static string clinicaVisaCodeComercio = "<VISA_SITE1_MERCHANT_ID>";
        /// <summary>
        /// User for this first production credential set.
        /// </summary>
        public static string clinicaaVisaUsuario = "gateway.site1@hospital.example";
        /// <summary>
        /// Key for this first production credential set.
        /// </summary>
        public static string clinicaVisaClave = "<VISA_SITE1_PASSWORD>";

        /// <summary>
        /// Second production credential set, laid out like the one above.
        /// </summary>
        public static string policlinicaVisaCodeComercio = "<VISA_SITE2_MERCHANT_ID>";
        /// <summary>
        /// User for the second production credential set.
        /// </summary>
        public static string policlinicaVisaUsuario = "gateway.site2@hospital.example";
        /// <summary>
        /// Key for the second production credential set.
        /// </summary>
        public static string policlinicaVisaClave = "<VISA_SITE2_PASSWORD>";

        /// <summary>
        /// urlclinicacitas and urlclinica start with the same base address, but they are separate
        /// fields, so changing one does not change the other.
        /// </summary>
        public static string urlclinicacitas = "https://api.hospital-portal.example/api";
        /// <summary>
        /// Same starting value as urlclinicacitas above.
        /// </summary>
        public static string urlclinica = "https://api.hospital-portal.example/api";

        /// <summary>
        /// Unlike the two fields above, this base address uses plain http and a numeric host with
        /// an explicit port.
        /// </summary>
        public static string urlclinicacitasYYY = "http://10.10.1.21:8103/api";

        /// <summary>
        /// Starts empty. Being public and writable, any code can replace it.
        /// </summary>
        public static string nombreCompleto = "";

        //Estados de cita

        public static int ESTADO_CITA_PROGRAMADO_CODE = 2;
        /// <summary>
        /// Live appointment states use 2 for programmed, 3 for pending and 5 for cancelled.
        /// </summary>
        public static int ESTADO_CITA_PENDIENTE_CODE = 3;
        /// <summary>
        /// Cancelled is 5 in both the live and the history numbering.
        /// </summary>
        public static int ESTADO_CITA_ANULADO_CODE = 5;

        /// <summary>
        /// In the history numbering, 3 means programmed-and-paid and 2 means pending payment. That
        /// is the reverse of the live constants above, where 2 is programmed and 3 is pending, so
        /// the two groups can't be swapped for each other.
        /// </summary>
        public static int ESTADO_CITA_HISTORIAL_PROGRAMADO_PAGADO_CODE = 3;
        /// <summary>
        /// Pending payment is 2 here but 3 in ESTADO_CITA_PENDIENTE_CODE.
        /// </summary>
        public static int ESTADO_CITA_HISTORIAL_PENDIENTE_PAGO_CODE = 2;
        /// <summary>
        /// Attended appears only in the history numbering, with value 4.
        /// </summary>
        public static int ESTADO_CITA_HISTORIAL_ATENDIDO_CODE = 4;
        /// <summary>
        /// Equal to ESTADO_CITA_ANULADO_CODE, so the two can be compared directly.
        /// </summary>
        public static int ESTADO_CITA_HISTORIAL_ANULADO_CODE = 5;

        //Codigos de miscelaneo

        public static string TODOS_MISCELANEO = "TODO";
        public static string DISPONIBLE_MISCELANEO = "DISP";
        /// <summary>
        /// Four-character counterpart of DISP.
        /// </summary>
        public static string NO_DISPONIBLE_MISCELANEO = "NODI";

        /// <summary>
        /// User-facing Spanish sentence, unlike the short code values around it.
        /// </summary>
        public static string mensajeCitaAnulada = "Su cita ha sido anulada, le estamos enviando un correo de confirmación.";
        /// <summary>
        /// Holds the literal "No" rather than a full sentence like mensajeCitaAnulada.
        /// </summary>
        public static string mensajeCitaAceptada = "No";
        /// <summary>
        /// Header code for web appointment validation. MISCELANEO_DETALLE_VALIDACION_CITAS_POR_DIA
        /// is a detail code held alongside it.
        /// </summary>
        public static string MISCELANEO_HEADER_VALIDACION_CITAS_WEB = "VAL_CIWEB";
        /// <summary>
        /// Returned by CodigoMensajeSede for site "0001".
        /// </summary>
        public static string MISHEADER_MSJCITA_CLINICA = "MSJCITAS_C";
        /// <summary>
        /// Returned by CodigoMensajeSede for site "0002".
        /// </summary>
        public static string MISHEADER_MSJCITA_POLICLINICO = "MSJCITAS_P";
        /// <summary>
        /// Header code that sits next to the rule detail codes RG_NDIP_01 to RG_NDIP_03 further
        /// down.
        /// </summary>
        public static string MISHEADER_MSJREGLA = "MSJ_REGLAS";

        //Mensajes genéricos 
        public static string MISHEADER_MSJGENERICA = "MSJCITAS_G";

        //Codigos de miscelaneo 2

        public static string MISCELANEO_DETALLE_VALIDACION_CITAS_POR_DIA = "VAL_NCITAS";

        /// <summary>
        /// Detail code that sits outside the RC_PRS, RC_PRP, RC_PRO, RC_TLS, RC_TLP, RC_TL and
        /// RC_PR blocks below.
        /// </summary>
        public static string MISDET_MSJCITA_SEGURO_VIGENCIA = "RC_VIG_S01";

        /// <summary>
        /// Block of RC_PRS detail codes. C01 to C03 hold the confirmation-stage codes, P01 to P03
        /// the payment-stage codes, and A01 and R01 the cancellation and rescheduling codes.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_SEGURO_INFO_CONFCITA = "RC_PRS_C01";
        /// <summary>
        /// Second code in the RC_PRS confirmation-stage group.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_SEGURO_INFO_CITA_CREADA = "RC_PRS_C02";
        /// <summary>
        /// Third code in the RC_PRS confirmation-stage group.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_SEGURO_INFO_CITA_NOPAGO = "RC_PRS_C03";
        /// <summary>
        /// Returned by MSG_INFO_PREVIO_PAGO_1 for site "0001", modality 1, patient type TAC_SEG.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_SEGURO_INFO_PREVIO_PAGO_1 = "RC_PRS_P01";
        /// <summary>
        /// Second code in the RC_PRS payment-stage group.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_SEGURO_INFO_PREVIO_PAGO_2 = "RC_PRS_P02";
        /// <summary>
        /// Third code in the RC_PRS payment-stage group.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_SEGURO_INFO_EXITO_PAGO = "RC_PRS_P03";
        /// <summary>
        /// RC_PRS_A01 is also held by MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_ANULACION, so a lookup
        /// by code can't tell the two apart.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_SEGURO_INFO_ANULACION = "RC_PRS_A01";
        /// <summary>
        /// RC_PRS_R01 is also held by the PARTICULAR rescheduling field below.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_SEGURO_INFO_REPROGRAMACION = "RC_PRS_R01";

        /// <summary>
        /// Block of RC_PRP detail codes. Its cancellation and rescheduling fields reuse the RC_PRS
        /// codes instead of having their own.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_CONFCITA = "RC_PRP_C01";
        /// <summary>
        /// Second code in the RC_PRP confirmation-stage group.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_CITA_CREADA = "RC_PRP_C02";
        /// <summary>
        /// Returned by MSG_INFO_PREVIO_PAGO_1 for site "0001", modality 1, patient type TAC_PAR.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_PREVIO_PAGO_1 = "RC_PRP_P01";
        /// <summary>
        /// The _3 field holds P03 while the EXITO_PAGO field on the next line holds P02. The number
        /// in a name does not follow the code's suffix.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_PREVIO_PAGO_3 = "RC_PRP_P03";
        /// <summary>
        /// Holds P02, although it is listed after the _3 field.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_EXITO_PAGO = "RC_PRP_P02";
        /// <summary>
        /// Same value as MISDET_MSJCITA_CLINICA_SEGURO_INFO_ANULACION.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_ANULACION = "RC_PRS_A01";
        /// <summary>
        /// Same value as MISDET_MSJCITA_CLINICA_SEGURO_INFO_REPROGRAMACION.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_REPROGRAMACION = "RC_PRS_R01";

        /// <summary>
        /// RC_PRO_C01 is also held by
        /// MISDET_MSJCITA_POLICLINICO_PRESENCIAL_OTROS_INFO_INFO_CONFCITA.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_OTROS_INFO_CONFCITA = "RC_PRO_C01";
        /// <summary>
        /// Second code in the RC_PRO confirmation-stage group.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_OTROS_INFO_CITA_CREADA = "RC_PRO_C02";
        /// <summary>
        /// RC_PRO_A01 is also held by the teleconsulta SEGURO cancellation field below.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_OTROS_INFO_ANULACION = "RC_PRO_A01";
        /// <summary>
        /// RC_PRO_R01 is also held by the teleconsulta SEGURO rescheduling field below.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_OTROS_INFO_REPROGRAMACION = "RC_PRO_R01";

        /// <summary>
        /// Block of RC_TLS detail codes. P01 is reached through MSG_INFO_PREVIO_PAGO_1.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_STEP1 = "RC_TLS_S01";
        /// <summary>
        /// Returned by MSG_INFO_PREVIO_PAGO_1 for site "0001", modality 2, patient type TAC_SEG.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_PAGO_1 = "RC_TLS_P01";
        /// <summary>
        /// Second code in the RC_TLS payment group.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_PAGO_2 = "RC_TLS_P02";
        /// <summary>
        /// The _3 field holds P04 and the EXITO_PAGO field on the next line holds P03, so the names
        /// and suffixes don't line up one to one.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_PAGO_3 = "RC_TLS_P04";
        /// <summary>
        /// Holds P03, although it comes after the _3 field.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_EXITO_PAGO = "RC_TLS_P03";
        /// <summary>
        /// Reuses RC_PRO_A01 from the RC_PRO block rather than an RC_TLS code.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_ANULACION = "RC_PRO_A01";
        /// <summary>
        /// Reuses RC_PRO_R01 from the RC_PRO block.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_REPROGRAMACION = "RC_PRO_R01";

        /// <summary>
        /// RC_TLP block. It starts at P02 and has no P01 field, and as in the RC_TLS block, _3
        /// holds P04.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_PARTICULAR_INFO_PAGO_2 = "RC_TLP_P02";
        /// <summary>
        /// Holds P04, following the same pattern as the RC_TLS _3 field.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_PARTICULAR_INFO_PAGO_3 = "RC_TLP_P04";
        /// <summary>
        /// Holds P03.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_PARTICULAR_INFO_EXITO_PAGO = "RC_TLP_P03";
        /// <summary>
        /// Cancellation code with its own RC_TLP value, unlike the RC_TLS cancellation field.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_PARTICULAR_INFO_ANULACION = "RC_TLP_A01";
        /// <summary>
        /// Rescheduling code with its own RC_TLP value.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_PARTICULAR_INFO_REPROGRAMACION = "RC_TLP_R01";

        /// <summary>
        /// RC_TLO_C01 is also held by
        /// MISDET_MSJCITA_POLICLINICO_TELECONSULTA_OTROS_INFO_INFO_CONFCITA.
        /// </summary>
        public static string MISDET_MSJCITA_CLINICA_TELECONSULTA_OTROS_INFO_INFO_CONFCITA = "RC_TLO_C01";


        //Mensajes para la sede Clinica -> Policlinico de consulta externa

        public static string MISDET_MSJCITA_POLICLINICO_INICIO = "RC_PT_R01";

        /// <summary>
        /// RC_PR detail codes, which use a shorter two-letter prefix than the RC_PRP and RC_PRS
        /// blocks.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_PRESENCIAL_PARTICULAR_INFO_CONFCITA = "RC_PR_C01";
        /// <summary>
        /// Returned by MSG_INFO_PREVIO_PAGO_1 for site "0002", modality 1, for all three patient
        /// types.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_PRESENCIAL_PARTICULAR_INFO_PREVIO_PAGO_1 = "RC_PR_P01";
        /// <summary>
        /// Second code in the RC_PR payment group.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_PRESENCIAL_PARTICULAR_INFO_PREVIO_PAGO_2 = "RC_PR_P02";
        /// <summary>
        /// Third code in the RC_PR payment group.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_PRESENCIAL_PARTICULAR_INFO_EXITO_PAGO = "RC_PR_P03";
        /// <summary>
        /// Cancellation code for the RC_PR block.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_PRESENCIAL_PARTICULAR_INFO_ANULACION = "RC_PR_A01";
        /// <summary>
        /// Rescheduling code for the RC_PR block.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_PRESENCIAL_PARTICULAR_INFO_REPROGRAMACION = "RC_PR_R01";

        /// <summary>
        /// Same value as MISDET_MSJCITA_CLINICA_OTROS_INFO_CONFCITA.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_PRESENCIAL_OTROS_INFO_INFO_CONFCITA = "RC_PRO_C01";

        /// <summary>
        /// RC_TL detail codes, laid out in the same order as the RC_PR block above.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_CONFCITA = "RC_TL_C01";
        /// <summary>
        /// Returned by MSG_INFO_PREVIO_PAGO_1 for every site "0002" modality 2 call, for site
        /// "0001" modality 1 with TAC_OTR, and for site "0001" modality 2 with TAC_PAR or TAC_OTR.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_PREVIO_PAGO_1 = "RC_TL_P01";
        /// <summary>
        /// Second code in the RC_TL payment group.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_PREVIO_PAGO_2 = "RC_TL_P02";
        /// <summary>
        /// Third code in the RC_TL payment group.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_EXITO_PAGO = "RC_TL_P03";
        /// <summary>
        /// Cancellation code for the RC_TL block.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_ANULACION = "RC_TL_A01";
        /// <summary>
        /// Rescheduling code for the RC_TL block.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_REPROGRAMACION = "RC_TL_R01";

        /// <summary>
        /// Same value as MISDET_MSJCITA_CLINICA_TELECONSULTA_OTROS_INFO_INFO_CONFCITA.
        /// </summary>
        public static string MISDET_MSJCITA_POLICLINICO_TELECONSULTA_OTROS_INFO_INFO_CONFCITA = "RC_TLO_C01";



        //Miscelaneo de reglas 
        public static string MISDET_MSJREGLA_POLICLINICO_NODISPONIBLE = "RG_NDIP_01";
        /// <summary>
        /// Second of three rule codes that run RG_NDIP_01 to RG_NDIP_03.
        /// </summary>
        public static string MISDET_MSJREGLA_CLINICA_NODI_CARDIOLOGIA = "RG_NDIP_02";

        /// <summary>
        /// Third rule code.
        /// </summary>
        public static string MISDET_MSJREGLA_AMBASEDE_DI_PEDIATRIA_RESTRINGIDO = "RG_NDIP_03";

        //Miscelaneo de validación de citas
        public static string MISDET_MSJVALCITA_MESPECIALIDAD_MPACIENTE = "VLRC_MEMP";


        /// <summary>
        /// Numeric specialty codes, kept as int rather than as strings like the message codes.
        /// </summary>
        public static int ESPECIALIDAD_PEDIATRIA_CODE = 40;
        /// <summary>
        /// Holds 3, the same number as ESTADO_CITA_PENDIENTE_CODE, but the two belong to separate
        /// code sets.
        /// </summary>
        public static int ESPECIALIDAD_CARDIOLOGIA_CODE = 3;


        //Íconos 
        public static string fotoMasculino = "iVBORw0KGgoAAAANSUhEUgAAAGQAAABkCAYAAABw4pVUAAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJbWFnZVJlYWR5ccllPAAAA3NpVFh0WE1MOmNvbS5hZG9iZS54bXAAAAAAADw/eHBhY2tldCBiZWdpbj0i77u/IiBpZD0iVzVNME1wQ2VoaUh6cmVTek5UY3prYzlkIj8+IDx4OnhtcG1ldGEgeG1sbnM6eD0iYWRvYmU6bnM6bWV0YS8iIHg6eG1wdGs9IkFkb2JlIFhNUCBDb3JlIDUuNi1jMTQwIDc5LjE2MDQ1MSwgMjAxNy8wNS8wNi0wMTowODoyMSAgICAgICAgIj4gPHJkZjpSREYgeG1sbnM6cmRmPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5LzAyLzIyLXJkZi1zeW50YXgtbnMjIj4gPHJkZjpEZXNjcmlwdGlvbiByZGY6YWJvdXQ9IiIgeG1sbnM6eG1wTU09Imh0dHA6Ly9ucy5hZG9iZS5jb20veGFwLzEuMC9tbS8iIHhtbG5zOnN0UmVmPSJodHRwOi8vbnMuYWRvYmUuY29tL3hhcC8xLjAvc1R5cGUvUmVzb3VyY2VSZWYjIiB4bWxuczp4bXA9Imh0dHA6Ly9ucy5hZG9iZS5jb20veGFwLzEuMC8iIHhtcE1NOk9yaWdpbmFsRG9jdW1lbnRJRD0ieG1wLmRpZDo1MjlhYjgwYS0xOTEwLTRjZDktOWE5Yi0zZjZiZGVkMjFlMTQiIHhtcE1NOkRvY3VtZW50SUQ9InhtcC5kaWQ6QTJDMTkxOEY4OTNBMTFFOEExODY4REUzN0Q2RDEyRDkiIHhtcE1NOkluc3RhbmNlSUQ9InhtcC5paWQ6QTJDMTkxOEU4OTNBMTFFOEExODY4REUzN0Q2RDEyRDkiIHhtcDpDcmVhdG9yVG9vbD0iQWRvYmUgUGhvdG9zaG9wIENDIChNYWNpbnRvc2gpIj4gPHhtcE1NOkRlcml2ZWRGcm9tIHN0UmVmOmluc3RhbmNlSUQ9InhtcC5paWQ6NTI5YWI4MGEtMTkxMC00Y2Q5LTlhOWItM2Y2YmRlZDIxZTE0IiBzdFJlZjpkb2N1bWVudElEPSJ4bXAuZGlkOjUyOWFiODBhLTE5MTAtNGNkOS05YTliLTNmNmJkZWQyMWUxNCIvPiA8L3JkZjpEZXNjcmlwdGlvbj4gPC9yZGY6UkRGPiA8L3g6eG1wbWV0YT4gPD94cGFja2V0IGVuZD0iciI/Ps+K92AAAA72SURBVHja7F0JTBfZGX8oCigiRUAQFUXAA7w1Grtdj101rrFZoxUbTQ2xqTbZNN3VtApWJVWrMRbXrIkmHknVVGpjPNJWXVdxdzX1WE/EA4v3LYgo3ki/3ziP/IGZ/7z5z5vjT/slXwZxmJn3fu8733vfC2EepydPnoTSJZa4M3EqcQZxN+Jk4hTiqHp/UklcSnyd+CLxeeIrxFeJH7Vu3fqtl9sb4kEAIujSm3gU8S+Iu0h+xX+I/0K8j/gMAfTi/4A0BCGGLmOI5xBnOvz6IuKlxP8icMr/ZwFRVdFQ4mXE/T0yQH8g/j3xIbdUW4gLQETSZYY6KkM9qsrfqtK6loB51igBUYGYS5zDgouWEP/JKWBCHAACUvAZcT4Lbvqc+Cu7VVmIzWD8hC67iKNZ46AK4p8SKN8FFSAERAu6bCH+VPazX716xZ4+fcqqqqrY69evWXV1tfL75s2bs7CwMNayZUsWFRXFmjRpYicwO4inEDDPPQ8IgTGYLt8Qt5AFwK1bt9jt27fZw4cP2fPnYn1AncXi4uJYQkICS0pKUgCTTPiQj+g9//YkIAQEnpVH/AcZz7t79y67dOmSAkZNTY21RoaEsMTERJaSksI6duzImjZtKrMP/0i8gICp8QwgBEaYGvl+aPVZ9+7dYydPnmRlZWW26Bqota5du7Lu3bvLlJpvkVkgUF65DogaZZ8m7mDlOS9evGBHjx5lN2/edMQ6h4aGsszMTNajRw9ZEoMP72M12g+xCEYie5+4s2QvAMKRI0cUI+00wQkYNGiQYmck2ZVUAuWu44AQGJ3oUmI12j537hw7ffq06/5sly5dFGAkSAvilDQC5ZpjgBAY7dj79LYlME6cOMEuXLjgmSAD7vKIESNYq1atZICSTKDcsR0QAqMNXW5YVVNFRUXs1KlTnov8YOiHDh2quMsS1FdHAqXMNkAIjHDVZlhSuHBlDx486NlwHG5ynz59WEZGhvKzBbqt2pSX0gFR44zviYdY+cKXL1+yXbt2KQGf1yk2NpYNGDBACTAt0BHiD0TjFDP5haVWwQAhxggGMECPHj1ie/bsYfv371c8wQAD1CFq38mTEJIOTCQVWm3gs2fP2I4dOyxH3m5ReHg469ChA2vfvj2Lj483G1gOIyk5ZBkQAgMuxyPYO6sN8ppXZZXgjUVHRysOQLdu3YxuR5AVS6A8taqy/i4DjLNnzzYqMEDIOiPZ2blzZyEHTu3LwCWEpAMrP/ZazimQ/i0sLGSNjZCsHDx4sNlgcjRJyT7TgBAYQPSx1Xjj3bt3it3A/IUINWvWTGkgvDGvEhKUAwcOFJUMrfjkRwSKZp7IX6SdwyTMaVy7dk0YDFCnTp0U/x8eDlLwYNE5ELsJk17IFPfq1ctKpriF2rcLhSWEpCNalQ7LdODAAWVySTQgGzVqFGvRou44qKioYA8ePFAmqAAUpM5Jwqzk48eP2YQJE5T5FEkEKakQlZClMt6IjsP8hiihsfXBAMGTAaenpyvPBECYL8EVHWVGAoWTUW/fKm56ZWWlYrzhqiPDIBEQ9PFMQ0DU+Y0ZMt5Iz6qd8xbRy1BVImojJiZGYd/Ow7sADDoRKg7zK7BDCELfvHmj+SzYKgCMe3EP7gXz+foGeRBBSRekGfTNOfXnT7QkZJZMt1BUVfXv318BJRDCZFObNm0U9qd2fFUdwAC46PgNGzYo6tCIbJjF/IJ4nm4cok7FSlvIJuop9ezZk7Vt29ZWOwAA4MFx5qtSYJwnT57MIiMjhTINkilX7XPdwPATmW8TMb7wWDA55CbBPk2bNk2ZDzEy7jbQJ/4AWeZUJ0BN9evXz3UwOMEmZWdn17FNDtEyTUBIdKAz0mT77XqEBQbJycmeCvggIVOmTFHm2fWCVhsoTe37BhIy3o6IVouwRio1NdWTUTjU17hx4zT/LyIiwq7XjtcCZI7st2hFsxhlffv29XSOKi0tTfMbIUE2BaVz6gBCIgNrJlV/wLfXEnGkqQN1b52k4cOHNxhQWJ6KGMcG456sYlArIVJ3MCHIwkfDTfS1I4jCkSENBoIdGTJkSAObiMDRpsRnf19AxsoGBEFUeXm5MsvGCXbD5lXpUgnz6b5SjgGF9AkyAzZIyVhfQKbJeipyPtCzSGXwkcajaa95VUYEI444iX8/Zgi55NsAiIJBEzVSjJUdEGIUgbiEYB4ajQo24sYdK1D4kiCblrzGAgtIiNScBT4aaol/PCQEP0vMkjpKcNEBhm9qB2kYi+u19KgtAJFuZfHBfDkmfkbSz4UIWBph6wKA4QMOeS/Je0w4pUCHpMt+KgwhRhSu8Egwj2HTiHKEkFWAdwUQ4PpCDdvknKQDEOmVE2AreEq8MRBUlkgGQgb2gNmW7B5GkU1i7SrZ3K4uoXbYEK5r4TbCPYQr7OVVJCIqGCDYaMzr2BBbQ2c+mnC1aT7BEUAcCmhT8JbmTrwpWNUXd+MdouaOvSkYg0I3BpJjgPgGi8GmrholIMEoJQ6rq1pAHjTW0Sbjex2W6gcApNRJtRVMxt0FiS4FIFecfGMwzBY67Or60hW88aKjOpIaGQy2xCX1ehGAFDv9VsxVe9njwve5NLNZ7KgN8ZUSG+pXNYZvU2zIdbdUgtdUF6TWdw2AC3QdgDxx6+0w8F5a9GDjPIcoPWmiVhj42s0R6QV74oHpgq+BBR8OBW7qbKTp3QQFkuoB9VnAI3VQoduGFGue3FAXkAyPZBAKfQG56gWDCklxqnP4IPCQY3G1FhDSXVhBvNkLoEB92K3CADre4SGHYrOKQZ1s72qvfB2MK0YvwJEJDKTBjudKoNq+r/0qtUb7G68FapiPx9QvVp0HMqKxihJ2AmB4eF1xM15TvlaB4hcEyir68TdeC9bQmVgXhaoOWAmJDkY0zVMcfLQDODDuxXJPvn8dpWA9TKt8C/zXt2j5XgPEl/h+dL6QW0RFBcHasDqnRtQBBKVNqbE4AijTa1/N95Ub7WCCfYCdgCTh6vH5l6L65WQbWDYC5MfsfW1Fz0kH1nbhyjcEARyAxFP6WjN8AMTGvYFWCbUYD+tKiEoo2ogaEklekQx0NGwCAOHLVM1mAjiQHqLbal/X/d76v1BzW1Pd8qiw6wolnVD1B2oHbGV+An/H4w6syIdUlZSUKEVx+B4Wl2iqVqVSvaGGYo0oI55m91dhcyjK/xUXF7PS0lJFErDhcuLEidLdVKgzbHuGbVm7dq0icdhmgI2o2CkloXiyKJWofdzwG/X+gmwJSvMU2fVFKKuEYsoojOm7xHTYsGEsKyurwf2IQ1COySzByGt5WgB/5cqVddQYiqeh1DiKlNlMmSQd500BooLyN7r8TOaXQGWgqBnAqK8yMFpzc3M1PSOoM8QVAEZE1fDcGFSeXn5s7969SvnB+oT9LChWBmmygbYRGJN0v9sAEOzYrGCSzhtE/LBp0ybdM0KmT5+u7Hw1Il7bCsCAATIA4CvUIRUi6RH87dy5czWr/CD4nDRpklANLzPOInE0AaJbcc2vklb/UMrBXijRt3r1al0wMIpRb10oz0D3YlsZRjA204BRDhzb5vgOJ5FcFbw1vaoSsC8YPDhkRiJ96g8MQ0BUUP7BLE5gQTLWr1/vN8LGgSpupMJhN/x5fdu3b5d1vkmB2pfMEiAqYQ91QEtOoU62bNliaJCt6Gsr7qtI4bJt27aZqh2ppSCYYC0AIUDUw64GBvIlhw4dYtev27uwBbGL3VmCrVu3Wik8M1D0wDBhR58eiENcTJXggLGERyXqBpslBI84FOb8+fPK9c6dO6YL/YuW7UOmGS56ADRW7TshMqW06cH/JDuAwo1/Frn/8OHDwlUPYPTRmUbGGM/DvRs3blQA0PhGNn78eGUrs14hMl+6f/++cPtRLh0VrU1Mbn2BPjOVWTALN70A6WLDg4Yh3seOHTMVsfs7Mg9AoPNQ/OXGjRuaYHAHAmeUQOejrKtRTV8cXilKKKiDtIsg5at9xWwFRAUFUrLO3z2wG2areCKFUp8QxUM1AQg8D1JklL3lxZjhugIYgKd1iAzAA7hmCOpRgNapfcQcAUSlXxGv1PvPy5cvm37g8ePH69gAdBikBlff36OyG4rZ6EXo9c/ygPRBWjDCfT0y2ASzNkdAovLVvmGOAoJMJTHOGM/T+v9AqkDDNmAEogN5cWO9rdRjxoxp4CoDjJEjRzaovMBjCrjeO3fuVKQC/4YHGEgODt+nQ3mQDCvn4lqOxOjlC2kEY4/JX+t3biC0e/dupcEAA8fX+XmvMleOE0I5wYjz+lZ6BFCWL1+uVNIWqWatN3A0an/9nL5pq9X+lJLfVj+kN3t/NkZtwwMhjF7Rjqpv2GFjRObbobaspERQoN+H0ObeMsCQBogKCiwyJhSOo8FWD/4y2qOB52upRT3vS/S5IuTjyh9Hm9W2M08BooKC6vuDyLv5neUPM5icghRpTcka2S4ZC+TUui2/RVuNDvlyFRBu7JOSkpa3a9fu16TTbZsjReRs5veyCG2ieOhDaueXsg61txUQTvPnz19DwWE8uaf7ApmKNVItiEv0DK6/xQyBqiy0AW1Bm7Kzs7+zq99szXfn5+cjQTU6Jyenb1hY2GYavcJLCI1Ui56tgG2BlOjVeAxkcCQmJhZTYDl13rx5tp+m7MgExJIlS9CQDGrQ8NDQ0LUUPVtaPGHkTfkDxAwlJCSUkIMyY8GCBY6dpOzojNCiRYvQsPTc3NzeERER+aRehpHHoikK/goMGBluqDMcVq/ZYINJMFJpNfHx8YUUC32+cOHCM8xhcmW3yuLFi9HQEbNmzYqKi4v7DKOQwOno6yr7U1lGri0kRC9zrKWycB+BcAPSS/HTVyTJlcwlcnX70IoVK9DwJeDZs2fDn/8ldeTk8vLy7v4cDiNA4JZi0srfQuvw8PB3MTExFwiMraT+1uXl5d1jHiBPllOYOXNm09TU1A8yMjLmUMf1JVezTVRUVCjUDTyoVatWGQaeo0ePVs624pE5Rddvq6qqyih++ebMmTNflpWV/bBmzRrP1RwMqopiBQUFmdS5H1NnfkSAtCOOIjc0srq6OpxU0Ssa7TV0fUbXysjIyEskAd+Sjfo+KyurKFja+F8BBgDEM0SjH5/AgwAAAABJRU5ErkJggg==";
        /// <summary>
        /// Companion string to fotoMasculino, of the same kind and length. It is a plain static
        /// field, so it stays in memory for the life of the process.
        /// </summary>
        public static string fotoFeminino     = "iVBORw0KGgoAAAANSUhEUgAAAGQAAABkCAYAAABw4pVUAAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJbWFnZVJlYWR5ccllPAAAA3NpVFh0WE1MOmNvbS5hZG9iZS54bXAAAAAAADw/eHBhY2tldCBiZWdpbj0i77u/IiBpZD0iVzVNME1wQ2VoaUh6cmVTek5UY3prYzlkIj8+IDx4OnhtcG1ldGEgeG1sbnM6eD0iYWRvYmU6bnM6bWV0YS8iIHg6eG1wdGs9IkFkb2JlIFhNUCBDb3JlIDUuNi1jMTQwIDc5LjE2MDQ1MSwgMjAxNy8wNS8wNi0wMTowODoyMSAgICAgICAgIj4gPHJkZjpSREYgeG1sbnM6cmRmPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5LzAyLzIyLXJkZi1zeW50YXgtbnMjIj4gPHJkZjpEZXNjcmlwdGlvbiByZGY6YWJvdXQ9IiIgeG1sbnM6eG1wTU09Imh0dHA6Ly9ucy5hZG9iZS5jb20veGFwLzEuMC9tbS8iIHhtbG5zOnN0UmVmPSJodHRwOi8vbnMuYWRvYmUuY29tL3hhcC8xLjAvc1R5cGUvUmVzb3VyY2VSZWYjIiB4bWxuczp4bXA9Imh0dHA6Ly9ucy5hZG9iZS5jb20veGFwLzEuMC8iIHhtcE1NOk9yaWdpbmFsRG9jdW1lbnRJRD0ieG1wLmRpZDo1MjlhYjgwYS0xOTEwLTRjZDktOWE5Yi0zZjZiZGVkMjFlMTQiIHhtcE1NOkRvY3VtZW50SUQ9InhtcC5kaWQ6RDRFRDVCRjQ4OTA0MTFFOEExODY4REUzN0Q2RDEyRDkiIHhtcE1NOkluc3RhbmNlSUQ9InhtcC5paWQ6RDRFRDVCRjM4OTA0MTFFOEExODY4REUzN0Q2RDEyRDkiIHhtcDpDcmVhdG9yVG9vbD0iQWRvYmUgUGhvdG9zaG9wIENDIChNYWNpbnRvc2gpIj4gPHhtcE1NOkRlcml2ZWRGcm9tIHN0UmVmOmluc3RhbmNlSUQ9InhtcC5paWQ6NTI5YWI4MGEtMTkxMC00Y2Q5LTlhOWItM2Y2YmRlZDIxZTE0IiBzdFJlZjpkb2N1bWVudElEPSJ4bXAuZGlkOjUyOWFiODBhLTE5MTAtNGNkOS05YTliLTNmNmJkZWQyMWUxNCIvPiA8L3JkZjpEZXNjcmlwdGlvbj4gPC9yZGY6UkRGPiA8L3g6eG1wbWV0YT4gPD94cGFja2V0IGVuZD0iciI/PryX3rYAAA2dSURBVHja7F1rTFXZFd4XUB6CgqCCPEYYdYwPim/FSB3xUW1DTFPqKySmODFN5sckTdupzXQ008dMJk3m10ST2mTiY7RUTUlnKhE6UdSqVAsKiEXxgfhERUVRUez69uxNr5dzL+fce/Y+5zqzkpVzxXvP3nt9Z6291tr7rO1hLqd79+4NoEsK8euCJxKPIc4mziGO9/lJJ3EL8QXiZuJ64vOC24cMGdLt5vF6XAgABJxHvIS4hDjT5iZaibcS/4O4lgDq/BaQviAMo8sPiH8ttEAnQXN+R/x3AufWNxYQAiGaLt8j/liYIDcQTNzPifcROE++EYAQEMl0+Rnxr1w+ff2B+I8EzO1XEhACAhPzR8Q/YeFFfyb+JQHT/koAQkDE0uX3xO+w8KZPiNcTMF1hCQgBgXsXE39OHMFeDeohXklcRsC8CBtAhNdUQTxZlWTu3LnDLl++zK+PHj3if4uLi2NDhw5lWVlZ/KqQ/kO8WIVX5lEABp6gHSqk0NXVxY4dO8ZqampYe3tgk56SksKmT5/OZs6cyWJjY1UBs4pA+dyVgIiIerswU/baiZ4eduTIEbZ//372+PFjS7+NiYlhCxcuZPn5+SwiQonlLCNebVcGwGMTGMlCje2Oqrk52rp1K2tpaQnpPjk5OaykpISbNQWE6H+yHS6yxwYwxgkwYuwe5f3799nmzZv7NU9mCWZs3bp1bPDgwSpAeSxAaQrlJhEhgpFPlzMqwHj69CnbsmWLbWCAcC/cE/dWQJDBGSET/YBQw0j+HVY1W+7du5ddv37d9vvinri3QjosZKMPEGpwHl2+VDWi8+fPs5MnTyqTGO6NNhTSl0JG6gGhhpAa/0rlaCoqKpRHeBra+ErISh0g1MBIutSoHMW1a9fYpUuXlAOCNtCWYqoRMrMfELoxJq064iiVI2hoaNCWB9HQFmRVJ2RnHyAiLwUdT1E9glDjDRe2BZlVCBmaQtAM/YK4QEfvb9y4EfgJomgb0Td4wIABLCoqink8/x/rs2fPOD958oSnWvA52LZspAIhw49CBoSQHU+XD3X1vLOz7xI3BJ+YmMgSEhJ4XsobADPxDO6JINP33kZtKaQPSZblFDieCRoQugH+v5I5RIMGDeLRNYCQFBkZyQF5/vw5FzauYPl/0JiBAwdyTXrx4gX/jMwvuLu7m2eHb9++zfNjDlAVyTSLQHkWrIa8T5yms8cQKDg1NZXFx8f3mikIHybm7t27ltMlw4cP58CARowYwf9269YtPHC6AUkTMn3P3xc8AbQDP76qu8ebNm3iCUBpluCa4om2gwAGWGoHQC4tLXVCU0aSllyzqiE7negpdZRPxFh8gt2322EAJycns8zMTG7iHCLI9rum3V4RYRbo7iVMCExSfX297WB4EzSutraWp/blaqNmKvAXxXv8CAYBYK7OHp49e5bt3LlTu4Dgva1evZov+2qmU2QNvtMvIAQGvlSrs2fHjx9ne/bs4V6REwQnYtWqVWzChAm6m84jUOr6M1mf6uwRlmZ3797tGBgymNy2bRs7deqU7qY/DTiHCM8qX1dv6urqWHl5OXMDwfPatWuX6rS8L+ULmfvVkLd19QTubFlZmaOaYaQp27dv1x2fvG0ICHUCPuC7Ok0EImfVkb6VNAvo4cOHbMeOHTofVHeF7PvEIZOZph2GlZWVQa2VFxcX8wi+ra2Nu65wjeGVQXgQfHR0NI9jkCZJS0tjw4YNY0ePHuXbh6zQxYsX+e9mz56tQxwRQvb/9gXkpzpahyAPHDhg+Xfz5s1j48aN63VVzdKsWbO4eURsY4WwopiXl6dykx3zkX1pr8kilcF1jY6W8bRaTexNmTKFzZ07N+g2i4qKWHZ2tqXfIHVfXV2ty2ytERj0mqhsHeYKUTgiZCs0bdo0tnTp0pDaRYpk+fLlbPTo0ZZ+d/jwYVVbhozMVrY3IPN0tAq7bHayxJywePFitmTJEssTsxFhTWXFihV8r69ZwrZVlbtffK2yNyArVbcGIE6cOGHqu5iYkc6YMWOGrX0AsIsWLWLLli3jK45myGyfbSCOQZRY6y1U3dqVK1fYgwcPTJmo+fPnc49JFU2aNImNGjWK7du3jzU1Bd752draylcW5dqMQioEFvCyEnXA39/AkUcqKCjgi0c6CKuQcKPhQh88eJCdO3fOr2Yj8Tl16lQd3UoEIKN0tGS01wrCz83N5WBYcWXtpPT0dLZy5Up28+ZNdvr0acPUP9ZmNAEyCoAoey9crndjCRaezsSJE/nOcwRtWCDyXit3mrDMW1hYyBnr7jBVWMyCmcUYkF2Au45xKFzYet1DdgtrvBvsvjPcRU0uo3bC+rxco7eZNkBDxtp9VzxJAEOuAKLzI0eODGsQrl69yseUlJTEvUCsoSh4I2ssAHnD7rsiaYgkndyIZkcc4TRhTHLnC8BAXKPAE3yjN0K0e+6QKWx0XvEbsVoIY8BYRKqpdy+YzZQNQIaqeqLkQNw0eYfiJssHS+GywVAl+SuYKKi0fJqsvjnrRsIYpNZjbKrMsBJA4BZi4gNh07PGTc3KCGPAWGRqR5Xrq+RdD9harNYh1kDaQdrecCbET4hFkELBGomqMeGu2AJua6IG7qD0QDQt8CgnuLuSMDZFRQg6cVclb63AzioKnhwPCuX8qIBaoCEoFpmrsvMIFOGZBHp5xs0k4w5oheKY6gI0pEllCxiA4vyPcpL91xDgNgGQBl2DCmdANFEDAGnW0ZIGdVem4YomcCNqjhBziBZSOBm+Kn3mc0i7rtbCMR7R3Of2CIo6kSWr19GaXKgKp7lDo7mqBxaytc90+vHhFHNoJI6BBGS/zqcuHLTEgX7u9wakUWfLKrf4hHEfG3sBEQUcq3S1DLvsZo9LRuUaqUoW0fRu9WPd9lnzoE0/LA7Mc72y95bIAZ09QMCF7ZxuChYd7NOBPoCQymBZr0z302h2j60OQl8c0NoyIfs+GgLa6IQ34wZQ0AeHvL+XZB5hMNO3OhENOwkK2nYoi9Dq6+G+BIio+P+WUykK76IzuuYMtOlgSuct31MWjCo5ACSU33Fk9zN2m2MzgerFLICAWMNBp6KDOJkA6Qlkspj4QonTno4qb0f1/S1QiS8YhhripSWXidOdnmyx9AsOtQKcDEZdEpC2EWcZAWLo44kvFrklapZ2vqOjw9KuQXwXv8HvwS7KDhQZgcFNqb9f0A9OkqZ8QR+/75agDS/VSPsvXwnwTpFDi2QtRrCchzIyMtyUDPgCsvU7t/Xz4xXEd5ni4slWSZaCDVRbCyBhc5vcQemWrguZsqAAwbGkpCU4MWevGzQEHOi1ajlZY9ekbhfaJBX3d9SrqR4TKH9hCo4yskIwR3jnBJueMTfIV+XkZB3IhdXwBq3ZFMmP+33wTAISLbyu4U4CEmz5PxcAclN4VU9sAUSAkqEyrQJTJF+uxFVW+AEQ+AwONteE+0mTJwssyw18mnYkZhAYbaZMs5W7Eihv0uWfdoMgTZCTJMFRkEaZT2CYPm/FUq5Z3HitXQEfTBDmBAkGXkHWeToCCgJgXpJahL7g3zambdZaAcMyIAKULSxAqWyzcwHyVdJjktUSqqqqeAkOXQTwUUzNu4oD+gJgUJ4pxKpy7wlZMaWACFB+S5cPgrHlAMM7DYKnEVWCGhsbuQDw0r7q0n9SGyF49AUVHFCq1ttsGvXVAn0gZMS0ACJA+Q1d1lsBA0+dr9k6dOjQS6exARQdr8D5HneEmicoWesNCvqCPlsEZb2QDdMKiAAFh8CXmjFTvmDgb9AMo9MOUNZCNaF+iS+hDiTO2vU2VRZBKRUyYY4AIkDBAfD5gTwpXzBAKFrsrxAmNMZMKadgSdYw8fd/vmdTyTWafihfyII5CogA5V/s67MxLhl5U76TIwZ94ULgTff9lXMKhc6cCXjIDWtubu5zRIaMkQwIY04TMmCuAESAgolgDPPaJwwgfAvQQPXN1F2Et4VDV1SYKjOHwqCPvg+SgZZgrGPE2JmrABGgdBOvYV9XqHtq5C2hbpbZFAjqHdrpcaFds/XdUTMLE72v6RJagqesEGO169huJYB4AYNoPpHUvE+6wF/lNn8CxGH2dpwXJd1rKwAb9ZXu81+MTYzRdlK2K4w63EWAvBYZGbnR4/HwxwqmwurJaJhvAEooqRXpXlut6Y7+yupyGAPGQoCMx9hUyU3pNr309PTnqampG+hjCg3mM5oTggp9UasKNXSDyfZCoKikbfUwMS9X+AX6jjFgLBiTSplpXcGprq7OoKf0bxSUTTHhRvYhJP5QbjwnJ6ffzC+0At4SzE4w2oX1lbS0tJNJSUlFc+bMadMlI0eW1CorKxNJ9f9ErmURPbmWdx4gK4vilThxDcu08l0OWbEHa+/w0oIBggDoTk5OLifw1y5YsKBDt2wcX+MkcH5IgtxIpmE8zS+OvJ8QHx/fk5KS0hgTE/M+gbDHSXm4atGZwCkiU/MORdEzSHMGqUoyQsNIEx4mJCQcp8+fEAjlbpGBa9/kJ3CwUlREpu1HBMxU0qJ0mtRju7q6IsyuV2DOiY2N7YmLi+uip7+NhH+C/vZX+q9yAsGVhVfCsjplVVVVKl3GUqD2GnE8CTmTrt00Z1wn97STGOmMpsLCwpvhNjaPm86A+pYY+58AAwDc2G9NjZihogAAAABJRU5ErkJggg==";


        /// <summary>
        /// Cancellation code with an RC_ANU prefix of its own, separate from the per-block A01
        /// codes above.
        /// </summary>
        public static string MISDET_INFO_ANULACION = "RC_ANU_A01";
    }
}
