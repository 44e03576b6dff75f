using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class UbigeoServiceImpl : RestServiceImpl, UbigeoService
    {
        public Task<List<UbigeoPais>> ListarPais() => Enviar<List<UbigeoPais>>("/salud/ubigeo/pais");
        public Task<List<UbigeoDepartamento>> ListarDepartamento(UbigeoDepartamento obj) => Enviar<List<UbigeoDepartamento>>("/salud/ubigeo/departamento", obj);
        public Task<List<UbigeoProvincia>> ListarProvicia(UbigeoProvincia obj) => Enviar<List<UbigeoProvincia>>("/salud/ubigeo/provincia", obj);
        public Task<List<UbigeoDistrito>> ListaDistrito(UbigeoDistrito obj) => Enviar<List<UbigeoDistrito>>("/salud/ubigeo/distrito", obj);
    }
}
