/*
 * Writes workshop movement rows: every public method funnels into movimiento, which inserts one
 * MovimientoTaller row stamped with the database clock and returns its affected-row count, so each
 * total counts the rows written.
 */
using System.Linq;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioAjustesTaller : RepositorioBase, IRepositorioAjustesTaller
    {
        int movimiento(string origen, long idElemento, long idOrdenTaller, int tipo, TipoConexion tipoConexion, long idProducto = 0, double cantidad = 0)
        {
            return ejecutar("INSERT INTO MovimientoTaller (origen, idElemento, idOrdenTaller, tipo, fecha, idProducto, cantidad) VALUES (@origen, @idElemento, @idOrdenTaller, @tipo, NOW(), @idProducto, @cantidad)",
                new { origen, idElemento, idOrdenTaller, tipo, idProducto, cantidad }, tipoConexion);
        }

        /// <summary>Lo surtido de cada línea de la orden entra al taller.</summary>
        public int guardarMovimientosOrdenSurtida(Orden orden, TipoConexion tipoConexion)
        {
            // tipo carries the order type as an int, idOrdenTaller is 0, and each line logs its
            // cantidadSurtida.
            return orden.productos.Sum(p => movimiento("ORDEN_SURTIDA", orden.idOrden, 0, (int)orden.tipoOrden, tipoConexion, p.idProducto, p.cantidadSurtida));
        }

        public int guardarMovimientosEnTaller(OrdenTallerEnTaller tallerEnTaller, OrdenTaller ordenTaller, TipoConexion tipoConexion)
        {
            // One row with no product and quantity 0; tipo records the order's current estatus.
            return movimiento("EN_TALLER", tallerEnTaller.idOrdenTallerEnTaller, ordenTaller.idOrdenTaller, (int)ordenTaller.estatus, tipoConexion);
        }

        /// <summary>Sacar material del taller resta cada línea; si el uso interno ya tiene movimientos vigentes (cancelación), los revierte.</summary>
        public int guardarMovimientosEnTaller(UsoInterno usoInterno, TipoConexion tipoConexion)
        {
            // Nets earlier USO_INTERNO rows per product, dropping products whose sum is zero
            // within 0.000001.
            var vigentes = leer<ProductoAlmacen>("SELECT idProducto, SUM(cantidad) AS cantidad FROM MovimientoTaller WHERE origen = 'USO_INTERNO' AND idElemento = @idUsoInterno "
                + "GROUP BY idProducto HAVING ABS(SUM(cantidad)) > 0.000001", new { usoInterno.idUsoInterno }, tipoConexion);
            // With open totals, each is negated to cancel it, e.g. a net of -5 writes +5;
            // otherwise each line is written negated, so cantidad 3 writes -3.
            return (vigentes.Count > 0 ? vigentes : usoInterno.productosAlmacen)
                .Sum(p => movimiento("USO_INTERNO", usoInterno.idUsoInterno, 0, (int)usoInterno.tipo, tipoConexion, p.idProducto, -p.cantidad));
        }
    }
}
