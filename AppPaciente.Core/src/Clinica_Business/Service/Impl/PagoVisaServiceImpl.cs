using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class PagoVisaServiceImpl : RestServiceImpl, PagoVisaService
    {
        private readonly CitaMedicaServiceImpl citaMedicaServiceImpl = new CitaMedicaServiceImpl();

        public Task<ModelMensajeJson> agendarHorario(BloqueHorario obj) => citaMedicaServiceImpl.agendarHorario(obj);
        public Task<List<VwCitaMedicaJson>> listarHistorial(VwCitaMedicaJson objEnt) => citaMedicaServiceImpl.listarHistorial(objEnt);
        public Task<VwCitaMedicaJson> obtenerPagoSinSeguro(VwCitaMedicaJson obj) => citaMedicaServiceImpl.obtenerPagoSinSeguro(obj);
        public Task<PacienteSitesDTO> obtenerPagoConSeguro(PacienteSites objEnt) => citaMedicaServiceImpl.obtenerPagoConSeguro(objEnt);
        public Task<string> enviarCorreoCitaPagada(int idCita) => Enviar<string>("/salud/agendarcita/enviarCorreoCitaPagada/" + idCita);

        public override void Dispose()
        {
            base.Dispose();
            citaMedicaServiceImpl.Dispose();
        }
    }
}
