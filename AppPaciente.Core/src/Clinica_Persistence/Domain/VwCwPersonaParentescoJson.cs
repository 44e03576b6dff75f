namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class VwCwPersonaParentescoJson
    {
        public int persona { get; set; }
        public int personapariente { get; set; }
        public string tipoparentesco { get; set; }
        public string generarusuario { get; set; }
        public string nombreCompleto { get; set; }
        public string nombres { get; set; }
        public string apellidoPaterno { get; set; }
        public string apellidoMaterno { get; set; }
        public string documento { get; set; }
        public string tipoDocumento { get; set; }
        public string visaEmail { get; set; }
        public string imgBase64 { get; set; }
        public string sexo { get; set; }
        public string estadoCivil { get; set; }
        public string celular { get; set; }
        public string correoElectronico { get; set; }
        public string claveUsuario { get; set; }
        public string string1 { get; set; }
        public string string4 { get; set; }
        public string string5 { get; set; }
        public string busqueda { get; set; }
        public string fechaNacimiento { get; set; }
        public string txtPais { get; set; }
        public string txtDepartamento { get; set; }
        public string txtProvincia { get; set; }
        public string txtDistrito { get; set; }
        public string direccion { get; set; }
        public string pais { get; set; }
        public string departamento { get; set; }
        public string provincia { get; set; }
        public string origen { get; set; }
        public string estadoPersona { get; set; }
    }
}
