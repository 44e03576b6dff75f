using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class MiscelanioVariosServiceImpl : RestServiceImpl, MiscelanioVariosService
    {
        private readonly CitaMedicaServiceImpl citaMedicaServiceImpl = new CitaMedicaServiceImpl();

        public MA_MiscelaneosDetalle optenerMesCodigo(MA_MiscelaneosDetalle filter)
        {
            filter.codigoelemento = UtilesCommons.obtenerCodigoMes(null, filter.DescripcionLocal);
            return filter.codigoelemento == null ? null : filter;
        }
        public Task<List<VwCwListarsegurosJson>> listarSeguros(VwCwListarsegurosJson objEnt) => Enviar<List<VwCwListarsegurosJson>>("/salud/seguros/listar", objEnt);
        public Task<List<VwTablamaestrodetalleJson>> listaComprobantes(VwTablamaestrodetalleJson objEnt) => Enviar<List<VwTablamaestrodetalleJson>>("/salud/comprobante/listar", objEnt);
        public Task<ModelMensajeJson> MensajeRetorno(MA_MiscelaneosDetalle objEnt) => Enviar<ModelMensajeJson>("/salud/mensaje/miscelaneo", objEnt);
        public Task<ModelMensajeJson> validarReglaPoliMedicoEspecialidad(VwHorarioMedicoJson objEnt) => Enviar<ModelMensajeJson>("/salud/regla/policlinico/medico", objEnt);
        public Task<ModelMensajeJson> validarReglaCliMedicoCardiologiaNODI(VwHorarioMedicoJson objEnt) => Enviar<ModelMensajeJson>("/salud/regla/clinica/cardiologia", objEnt);
        public Task<ModelMensajeJson> validarReglaAmbaSedeMedicoEspecialidadPediatria(VwHorarioMedicoJson objEnt) => Enviar<ModelMensajeJson>("/salud/regla/ambasede/pediatria", objEnt);
        public Task<ModelMensajeJson> validarReglaAmbaSede(VwHorarioMedicoJson objEnt) => validarReglaAmbaSedeMedicoEspecialidadPediatria(objEnt);
        public Task<VwCitaMedicaJson> obteberCitaPoliTelemedicina(int idPersona) => citaMedicaServiceImpl.obteberCitaPoliTelemedicina(idPersona);
        public Task<ModelMensajeJson> mensajeCliInfoAnulacion() => citaMedicaServiceImpl.mensajeCliInfoAnulacion();

        public Task<ModelMensajeJson> mensajeReglaAmbaSedePediatriaDisp(string sucursal) => Mensaje(Constants.MISHEADER_MSJREGLA, Constants.MISDET_MSJREGLA_AMBASEDE_DI_PEDIATRIA_RESTRINGIDO, sucursal);
        public Task<ModelMensajeJson> mensajeReglaPoliNoDisp(string sucursal) => Mensaje(Constants.MISHEADER_MSJREGLA, Constants.MISDET_MSJREGLA_POLICLINICO_NODISPONIBLE, sucursal);

        public Task<ModelMensajeJson> mensajeCliPresSegInfoPrevPago1() => Clinica(Constants.MISDET_MSJCITA_CLINICA_SEGURO_INFO_PREVIO_PAGO_1);
        public Task<ModelMensajeJson> mensajeCliPresSegInfoPrevPago2() => Clinica(Constants.MISDET_MSJCITA_CLINICA_SEGURO_INFO_PREVIO_PAGO_2);
        public Task<ModelMensajeJson> mensajeCliPresSegInfoExitoCitaSinPago() => Clinica(Constants.MISDET_MSJCITA_CLINICA_SEGURO_INFO_CITA_NOPAGO);
        public Task<ModelMensajeJson> mensajeCliPresSegInfoCitaCreada() => Clinica(Constants.MISDET_MSJCITA_CLINICA_SEGURO_INFO_CITA_CREADA);
        public Task<ModelMensajeJson> mensajeCliPresSegInfoConfCita() => Clinica(Constants.MISDET_MSJCITA_CLINICA_SEGURO_INFO_CONFCITA);
        public Task<ModelMensajeJson> mensajeCliPresPartInfoPrevioPago1() => Clinica(Constants.MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_PREVIO_PAGO_1);
        public Task<ModelMensajeJson> mensajeCliPresPartInfoPrevioPago3() => Clinica(Constants.MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_PREVIO_PAGO_3);
        public Task<ModelMensajeJson> mensajeCliPresPartInfoCitaCreada() => Clinica(Constants.MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_CITA_CREADA);
        public Task<ModelMensajeJson> mensajeCliPresPartInfoConfCita() => Clinica(Constants.MISDET_MSJCITA_CLINICA_PARTICULAR_INFO_CONFCITA);
        public Task<ModelMensajeJson> mensajeCliPresOtrosInfoCitaCreada() => Clinica(Constants.MISDET_MSJCITA_CLINICA_OTROS_INFO_CITA_CREADA);
        public Task<ModelMensajeJson> mensajeCliPresOtrosInfoConfCita() => Clinica(Constants.MISDET_MSJCITA_CLINICA_OTROS_INFO_CONFCITA);
        public Task<ModelMensajeJson> mensajeCliTelSegInfoStep1SinPago() => Clinica(Constants.MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_STEP1);
        public Task<ModelMensajeJson> mensajeCliTelSegInfoPago1() => Clinica(Constants.MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_PAGO_1);
        public Task<ModelMensajeJson> mensajeCliTelSegInfoPago2() => Clinica(Constants.MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_PAGO_2);
        public Task<ModelMensajeJson> mensajeCliTelSegInfoPago3() => Clinica(Constants.MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_PAGO_3);
        public Task<ModelMensajeJson> mensajeCliTelOtrosInfoConfCita() => Clinica(Constants.MISDET_MSJCITA_CLINICA_TELECONSULTA_OTROS_INFO_INFO_CONFCITA);
        public Task<ModelMensajeJson> mensajePoliPresPartInfoPrevPago1() => Policlinico(Constants.MISDET_MSJCITA_POLICLINICO_PRESENCIAL_PARTICULAR_INFO_PREVIO_PAGO_1);
        public Task<ModelMensajeJson> mensajePoliPresPartInfoPrevPago2() => Policlinico(Constants.MISDET_MSJCITA_POLICLINICO_PRESENCIAL_PARTICULAR_INFO_PREVIO_PAGO_2);
        public Task<ModelMensajeJson> mensajePoliTelPartInfoPrevPago1() => Policlinico(Constants.MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_PREVIO_PAGO_1);
        public Task<ModelMensajeJson> mensajePoliTelPartInfoPrevPago2() => Policlinico(Constants.MISDET_MSJCITA_POLICLINICO_TELECONSULTA_PARTICULAR_INFO_PREVIO_PAGO_2);
        public Task<ModelMensajeJson> mensajPoliPresOtrosInfoConfCita() => Policlinico(Constants.MISDET_MSJCITA_POLICLINICO_PRESENCIAL_OTROS_INFO_INFO_CONFCITA);
        public Task<ModelMensajeJson> mensajPoliTelOtrosInfoConfCita() => Policlinico(Constants.MISDET_MSJCITA_POLICLINICO_TELECONSULTA_OTROS_INFO_INFO_CONFCITA);

        private Task<ModelMensajeJson> Clinica(string codigoelemento) => Mensaje(Constants.MISHEADER_MSJCITA_CLINICA, codigoelemento);
        private Task<ModelMensajeJson> Policlinico(string codigoelemento) => Mensaje(Constants.MISHEADER_MSJCITA_POLICLINICO, codigoelemento);
        private Task<ModelMensajeJson> Mensaje(string codigotabla, string codigoelemento, string compania = null)
            => MensajeRetorno(new MA_MiscelaneosDetalle { codigotabla = codigotabla, codigoelemento = codigoelemento, compania = compania });
    }
}
