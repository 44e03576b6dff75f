/*
 * Contract to search, update and list VwCwMedicosFavoritos records; search takes the plain type,
 * while update and list take the Json variant.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service
{
    public interface MedicosFavoritosService
    {
        Task<VwCwMedicosFavoritos> buscar(VwCwMedicosFavoritos obj);
        Task<VwCwMedicosFavoritos> actualizar(VwCwMedicosFavoritosJson obj);
        Task<List<VwCwMedicosFavoritos>> listar(VwCwMedicosFavoritosJson obj);
    }
}
