/*
 * Holds a nested data shape built only from auto-properties, with no logic. PacienteSitesDTOJson
 * is the root: it has its own flat fields plus one Inconcod271json, one Inconnom271detallejson, a
 * list of Listinconcod271detallejson and one Pacientesites. No constructor fills the nested
 * members, so each stays null until a caller or a deserializer assigns it, and code reading the
 * root must check them. No attribute renames any member, so a serializer that binds by member name
 * uses the properties' exact spelling as keys, and renaming one changes the key it binds to. Most
 * values are strings, while the Pacientesites dates are DateTime.
 */
using System;
using System.Collections.Generic;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    /// <summary>
    /// The root's scalar members sit beside the nested objects, not inside them, so one name can
    /// appear at more than one level; coAfPaciente is here and also in Inconcod271json and
    /// Inconnom271detallejson, and each holds its own value.
    /// </summary>
    public class PacienteSitesDTOJson
    {

        public string coAfPaciente { get; set; }

        /// <summary>
        /// coPagoFijo and coPagoVariable are strings, not numbers, so any arithmetic on them needs
        /// a parse that can fail on empty or malformed text.
        /// </summary>
        public string coPagoFijo { get; set; }

        public string coPagoVariable { get; set; }

        public string coReContratante { get; set; }

        public string coSubTiCobertura { get; set; }

        public string coTiCobertura { get; set; }

        public string coTiMoneda { get; set; }

        /// <summary>
        /// contadorTotal, inicio, numeroColumnas, numeroFilas, paginable and uri recur with the
        /// same names and types in Inconcod271json and Listinconcod271detallejson; the int and bool
        /// ones read 0 and false when a payload omits them, which looks the same as an explicit 0
        /// or false.
        /// </summary>
        public int contadorTotal { get; set; }

        public string idProducto { get; set; }

        public string idReContratante { get; set; }

        public int inicio { get; set; }

        public string noContratante { get; set; }

        public string noMaContratante { get; set; }

        public string noPaContratante { get; set; }

        public string noPaciente { get; set; }

        public string nuCobertura { get; set; }

        public int numeroColumnas { get; set; }

        public int numeroFilas { get; set; }

        public bool paginable { get; set; }

        public string tiDoContratante { get; set; }

        public string uri { get; set; }

        public Inconcod271json inConCod271Json { get; set; }
        public Inconnom271detallejson inConNom271DetalleJson { get; set; }

        /// <summary>
        /// Null, not empty, when absent, since nothing initializes it; check for null before
        /// iterating.
        /// </summary>
        public List<Listinconcod271detallejson> listInConCod271DetalleJson { get; set; }

        /// <summary>
        /// Carries the DateTime-typed record; see Pacientesites for how missing dates read.
        /// </summary>
        public Pacientesites pacienteSites { get; set; }
    }
    /// <summary>
    /// Shares many member names with Inconnom271detallejson, such as the patient name parts,
    /// coParentesco and the contractor fields, but the two are separate types, so a value set on
    /// one is not reflected on the other.
    /// </summary>
    public class Inconcod271json
    {

        public string apMaternoPaciente { get; set; }

        public string apPaternoPaciente { get; set; }

        public string caPaciente { get; set; }

        public string caReceptor { get; set; }

        public string caRemitente { get; set; }

        public string caTitular { get; set; }

        public string coAfPaciente { get; set; }

        public string coAfTitular { get; set; }

        public string coEsPaciente { get; set; }

        public string coMoneda { get; set; }

        public string coParentesco { get; set; }

        public string coProducto { get; set; }

        public string coReContratante { get; set; }

        public string coTiPoliza { get; set; }

        public int contadorTotal { get; set; }

        public string deProducto { get; set; }

        public string esMarital { get; set; }

        /// <summary>
        /// Every date here, including feFinVigencia and feIniVigencia, is a string, so this type
        /// parses no dates and keeps whatever format the payload sends; comparing two as strings
        /// orders them correctly only if that format sorts lexically.
        /// </summary>
        public string feFinVigencia { get; set; }

        public string feIniVigencia { get; set; }

        public string feInsTitular { get; set; }

        public string feNacimiento { get; set; }

        public string feTransaccion { get; set; }

        public string feUpFoto { get; set; }

        public string genero { get; set; }

        public string hoTransaccion { get; set; }

        public string idCorrelativo { get; set; }

        public string idReContratante { get; set; }

        public string idReceptor { get; set; }

        public string idRemitente { get; set; }

        public string idTransaccion { get; set; }

        /// <summary>
        /// A third level of nesting inside the root, null until assigned.
        /// </summary>
        public List<Inconcod271detalles> inConCod271Detalles { get; set; }

        public int inicio { get; set; }
        public string noContratante { get; set; }

        public string noMaContratante { get; set; }

        public string noMaTitular { get; set; }

        public string noPaContratante { get; set; }

        public string noPaTitular { get; set; }

        public string noPaciente { get; set; }

        public string noTitular { get; set; }

        public string noTransaccion { get; set; }

        public string nuCertificado { get; set; }

        public string nuContratoPaciente { get; set; }

        public string nuControl { get; set; }

        public string nuControlST { get; set; }

        public string nuDoPaciente { get; set; }

        public string nuDoTitular { get; set; }

        public string nuIdenPaciente { get; set; }

        public string nuPlan { get; set; }

        public string nuPoliza { get; set; }

        public string nuRucReceptor { get; set; }

        public string nuSoBeneficio { get; set; }

        public int numeroColumnas { get; set; }

        public int numeroFilas { get; set; }

        public bool paginable { get; set; }

        public string passRemitente { get; set; }

        public string soBeneficio { get; set; }

        public string tiCaContratante { get; set; }

        public string tiDoContratante { get; set; }

        public string tiDoPaciente { get; set; }

        public string tiDoTitular { get; set; }

        public string tiFinalidad { get; set; }

        public string tiPlanSalud { get; set; }

        public string uri { get; set; }

        public string userRemitente { get; set; }
    }

    /// <summary>
    /// A flat detail object with no nested members; nuSCTR and coDescripcion appear only here among
    /// these types.
    /// </summary>
    public class Inconnom271detallejson
    {

        public string apMaternoPaciente { get; set; }

        public string apPaternoPaciente { get; set; }

        public string caPaciente { get; set; }

        public string coAfPaciente { get; set; }

        public string coDescripcion { get; set; }

        public string coEsPaciente { get; set; }

        public string coParentesco { get; set; }

        public string coProducto { get; set; }

        public string coReContratante { get; set; }

        public string esMarital { get; set; }

        public string feNacimiento { get; set; }

        public string genero { get; set; }

        public string idReContratante { get; set; }
        public string noContratante { get; set; }

        public string noMaContratante { get; set; }

        public string noPaContratante { get; set; }

        public string noPaciente { get; set; }

        public string nuContratoPaciente { get; set; }

        public string nuDoPaciente { get; set; }

        public string nuPlan { get; set; }

        public string nuSCTR { get; set; }

        public string tiCaContratante { get; set; }

        public string tiDoContratante { get; set; }

        public string tiDoPaciente { get; set; }
    }

    /// <summary>
    /// Mixes string codes with non-nullable DateTime members.
    /// </summary>
    public class Pacientesites
    {

        public string codHistCliPaciente { get; set; }

        public string codPaciente { get; set; }

        public string codUsuCre { get; set; }

        public string codUsuEli { get; set; }

        public string codUsuMod { get; set; }

        public string desApeMatPaciente { get; set; }

        public string desApelPatPaciente { get; set; }

        public string desDirecPaciente { get; set; }

        public string desDptoPaciente { get; set; }

        public string desEmailPaciente { get; set; }

        public string desInterPaciente { get; set; }

        public string desLoginPacCli { get; set; }

        public string desLtPaciente { get; set; }

        public string desMzPaciente { get; set; }

        public string desNroPaciente { get; set; }

        public string desObsPaciente { get; set; }

        public string desPassPacCli { get; set; }

        public string desPassPacCliAnt { get; set; }

        public string desPcTrn { get; set; }

        public string desPoblaPaciente { get; set; }

        public string desRefePaciente { get; set; }

        public string desViaPaciente { get; set; }

        public string estPaciente { get; set; }

        /// <summary>
        /// fecCre, fecEli, fecMod and fecNacimiento are non-nullable DateTime, so a record with no
        /// value reads DateTime.MinValue, and null cannot be stored; a real MinValue and an absent
        /// date look the same.
        /// </summary>
        public DateTime fecCre { get; set; }

        public DateTime fecEli { get; set; }

        public DateTime fecMod { get; set; }

        public DateTime fecNacimiento { get; set; }

        public string flTermCond { get; set; }

        public string flgAcepApp { get; set; }

        public string flgAcepWeb { get; set; }

        /// <summary>
        /// flgAlias is the only bool among the flag members; flTermCond and the other flg members
        /// hold text, and nothing here limits which values they take.
        /// </summary>
        public bool flgAlias { get; set; }

        public string flgEli { get; set; }

        public string flgProgMedicam { get; set; }

        public string flgSexo { get; set; }

        public string nomPaciente { get; set; }

        public string nroCel2Paciente { get; set; }

        public string nroDocumento { get; set; }

        public string nroFijo1Paciente { get; set; }

        public string nroIdentPaciente { get; set; }

        public string terminosCondiciones { get; set; }

        public string tipoDocumento { get; set; }
    }

    /// <summary>
    /// The list element type: each element repeats the root's coverage fields (coPagoFijo,
    /// coPagoVariable, coSubTiCobertura, coTiCobertura, coTiMoneda, idProducto, nuCobertura) and
    /// has its own copy of the shared int and bool fields.
    /// </summary>
    public class Listinconcod271detallejson
    {

        public string beMaxInicial { get; set; }

        public string canCalServicio { get; set; }

        public string canServicio { get; set; }

        public string coCalServicio { get; set; }

        public string coInRestriccion { get; set; }

        public string coPagoFijo { get; set; }

        public string coPagoVariable { get; set; }

        public string coSubTiCobertura { get; set; }

        public string coTiCobertura { get; set; }

        public string coTiMoneda { get; set; }

        public int contadorTotal { get; set; }

        public string deflagCaGarantia { get; set; }

        /// <summary>
        /// feFinCarencia and feFinEspera are strings, like the other dates outside Pacientesites.
        /// </summary>
        public string feFinCarencia { get; set; }

        public string feFinEspera { get; set; }

        public string flagCaGarantia { get; set; }

        public string idProducto { get; set; }

        public string infBeneficio { get; set; }

        public int inicio { get; set; }

        /// <summary>
        /// moCobertura is a string, so amounts keep the payload's formatting and need parsing
        /// before use as numbers.
        /// </summary>
        public string moCobertura { get; set; }

        public string msgConEspeciales { get; set; }

        public string msgObs { get; set; }

        public string nuCobertura { get; set; }

        public int numeroColumnas { get; set; }

        public int numeroFilas { get; set; }

        public bool paginable { get; set; }

        public string uri { get; set; }
    }
}
