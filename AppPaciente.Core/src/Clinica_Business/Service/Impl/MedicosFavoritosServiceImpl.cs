using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class MedicosFavoritosServiceImpl : RestServiceImpl, MedicosFavoritosService
    {
        public Task<VwCwMedicosFavoritos> buscar(VwCwMedicosFavoritos obj) => Enviar<VwCwMedicosFavoritos>("/salud/medicofavorito/buscar", obj);
        public Task<VwCwMedicosFavoritos> crear(VwCwMedicosFavoritosJson obj) => Enviar<VwCwMedicosFavoritos>("/salud/medicofavorito/crear", obj);
        public Task<VwCwMedicosFavoritos> actualizar(VwCwMedicosFavoritosJson obj) => Enviar<VwCwMedicosFavoritos>("/salud/medicofavorito/actualizar", obj);
        public Task<List<VwCwMedicosFavoritos>> listar(VwCwMedicosFavoritosJson obj) => Enviar<List<VwCwMedicosFavoritos>>("/salud/medicofavorito/listar", obj);
    }
}
