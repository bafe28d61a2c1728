using System;
using System.Collections.Generic;
using System.Data;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioOrdenTaller : IRepositorioOrdenTaller
    {
        public int actualizarTallerEnTaller(OrdenTallerEnTaller ordenTallerEnTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int actualizarTallerEntregado(OrdenTallerEntregado ordenTallerEntregado, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int actualizarTallerFinalizado(OrdenTallerFinalizado ordenTallerFinalizado, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int actualizarTallerRevision(OrdenTallerRevision ordenTallerRevision, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int asignarOrdenTaller(long idOrdenTaller, ReporteLogisticaTaller reporteLogisticaTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int avanzarFlujo(FlujoOrdenTaller flujoOrdenTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int eliminarFallaTaller(FallaGeneralTaller fallaGeneralTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityAdd(OrdenTaller ordenTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityUpdate(OrdenTaller ordenTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public FallaGeneralTaller fallaPorCodigo(string codigoFalla, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<FallaGeneralTaller> fallasTaller(string[] codigosFalla)
        {
            throw new NotImplementedException();
        }

        public int guardarFallaTaller(FallaGeneralTaller fallaGeneralTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteLogisticaTaller guardarReporteLogisticaTaller(ReporteLogisticaTaller reporteLogisticaTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int guardarTallerEnTaller(OrdenTallerEnTaller ordenTallerEnTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int guardarTallerEntregado(OrdenTallerEntregado ordenTallerEntregado, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int guardarTallerFinalizado(OrdenTallerFinalizado ordenTallerFinalizado, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int guardarTallerRevision(OrdenTallerRevision ordenTallerRevision, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public FlujoOrdenTaller obtenerFlujoOrdenTaller(long idOrdenTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteLogisticaTaller obtenerReporteLogisticaTaller(long idReporteLogisticaTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public OrdenTallerEnTaller obtenerTallerEnTaller(long idOrdenTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public OrdenTallerEntregado obtenerTallerEntregado(long idOrdenTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public OrdenTallerFinalizado obtenerTallerFinalizado(long idOrdenTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public OrdenTallerRevision obtenerTallerRevision(long idOrdenTaller, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<OrdenTaller> ordenes(long idOrdenTaller, DateTime fechaInicio, DateTime fechaFin, bool todosNoEntregados, bool incluirRapidos, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<ReporteLogisticaTaller> ordenesLogisticaTaller(long idOrdenTaller, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public DataTable ordenesTaller(DateTime fechaInicio, DateTime fechaFin, EstatusOrdenTaller estatus, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
