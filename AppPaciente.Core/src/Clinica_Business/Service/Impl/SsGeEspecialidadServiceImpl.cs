using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class SsGeEspecialidadServiceImpl : RestServiceImpl, SsGeEspecialidadService
    {
        public Task<List<SsGeEspecialidadJson>> ListadoEspecialidad(SsGeEspecialidadJson obj) => Enviar<List<SsGeEspecialidadJson>>("/salud/especialidad/listar", obj);
        public Task<List<VwListEspecialidad>> ListadoEspecialidadSucursal(string sucursal, int idServicio) => Enviar<List<VwListEspecialidad>>("/salud/especialidad/sucursal/" + sucursal + "/" + idServicio);
        public Task<List<SsGeEspecialidadJson>> ListadoEspecialidadTarjeta(VwHorarioMedicoJson obj) => Enviar<List<SsGeEspecialidadJson>>("/salud/especialidad/listar/especialidad/tarjeta", obj);
    }
}
