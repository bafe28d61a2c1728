using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioAjustesTaller : RepositorioBase, IRepositorioAjustesTaller
    {
        int movimiento(string origen, long idElemento, long idOrdenTaller, int tipo, TipoConexion tipoConexion)
        {
            return ejecutar("INSERT INTO MovimientoTaller (origen, idElemento, idOrdenTaller, tipo, fecha) VALUES (@origen, @idElemento, @idOrdenTaller, @tipo, NOW())",
                new { origen, idElemento, idOrdenTaller, tipo }, tipoConexion);
        }

        public int guardarMovimientosOrdenSurtida(Orden orden, TipoConexion tipoConexion)
        {
            return movimiento("ORDEN_SURTIDA", orden.idOrden, 0, (int)orden.tipoOrden, tipoConexion);
        }

        public int guardarMovimientosEnTaller(OrdenTallerEnTaller tallerEnTaller, OrdenTaller ordenTaller, TipoConexion tipoConexion)
        {
            return movimiento("EN_TALLER", tallerEnTaller.idOrdenTallerEnTaller, ordenTaller.idOrdenTaller, (int)ordenTaller.estatus, tipoConexion);
        }

        public int guardarMovimientosEnTaller(UsoInterno usoInterno, TipoConexion tipoConexion)
        {
            return movimiento("USO_INTERNO", usoInterno.idUsoInterno, 0, (int)usoInterno.tipo, tipoConexion);
        }
    }
}
