using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class TablaMiscelaniosServiceImpl : RestServiceImpl, TablaMiscelaniosService
    {
        public Task<List<VwTablamaestrodetalleJson>> listaTipoParientes(VwTablamaestrodetalleJson obj) => Enviar<List<VwTablamaestrodetalleJson>>("/salud/tablamaestrodetalle/listar", obj);
    }
}
