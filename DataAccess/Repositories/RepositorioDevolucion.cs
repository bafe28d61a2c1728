/*
 * Saves devoluciones with their products, finds them by folio and consecutivo, and cancels them or
 * changes their financial status. guardar numbers each devolución within its folio, then adds its
 * products, and returns the DTO keys that buscar later takes. The count and sum queries consider
 * only devoluciones whose status is EstatusVentas.Activo.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Data;

namespace DataAccess.Repositories
{
    public class RepositorioDevolucion : RepositorioBase, IRepositorioDevolucion
    {
        public DevolucionDTO guardar(Devolucion devolucion, TipoConexion tipoConexion)
        {
            // The caller's consecutivo is always overwritten with a number counted within the
            // folio: a folio that already has 1 and 2 gets 3, and a new folio gets 1.
            devolucion.consecutivo = primero<int>("SELECT COALESCE(MAX(consecutivo), 0) + 1 FROM Devolucion WHERE folio = @folio", new { devolucion.folio }, tipoConexion);
            agregar(devolucion, tipoConexion);
            foreach (var producto in devolucion.productos)
            {
                // Each product takes devolucion.idDevolucion as it stands after agregar.
                producto.idDevolucion = devolucion.idDevolucion;
                agregar(producto, tipoConexion);
            }
            return new DevolucionDTO { idDevolucion = devolucion.idDevolucion, consecutivo = devolucion.consecutivo, folio = devolucion.folio, estatus = devolucion.estatus };
        }

        public Devolucion buscar(DevolucionDTO devolucionDTO, TipoConexion tipoConexion)
        {
            // The DTO itself supplies @consecutivo and @folio.
            var devolucion = leerPrimero<Devolucion>("SELECT * FROM Devolucion WHERE consecutivo = @consecutivo AND folio = @folio", devolucionDTO, tipoConexion);
            if (devolucion != null)
                devolucion.productos = leer<ProductoDevolucion>("SELECT * FROM ProductoDevolucion WHERE idDevolucion = @idDevolucion ORDER BY idProductoDevolucion",
                    new { devolucion.idDevolucion }, tipoConexion);
            return devolucion;
        }

        public bool existeDevolucion(ElementoDevolucion elemento, long idElemento, TipoConexion tipoConexion)
        {
            return primero<long>("SELECT COUNT(*) FROM Devolucion WHERE elemento = @elemento AND idElemento = @idElemento AND estatus = @activo",
                new { elemento, idElemento, activo = EstatusVentas.Activo }, tipoConexion) > 0;
        }

        public DataTable cantidadDevueltaProducto(ElementoDevolucion elemento, long idElemento, TipoConexion tipoConexion)
        {
            // Returns one row per product, with quantities summed over all active devoluciones of
            // the element; 2 and 3 units of one product in two devoluciones give 5.
            return tabla("SELECT p.idProducto, SUM(p.cantidad) AS cantidad FROM ProductoDevolucion p JOIN Devolucion d ON d.idDevolucion = p.idDevolucion " +
                "WHERE d.elemento = @elemento AND d.idElemento = @idElemento AND d.estatus = @activo GROUP BY p.idProducto ORDER BY p.idProducto",
                new { elemento, idElemento, activo = EstatusVentas.Activo }, tipoConexion);
        }

        /// <summary>
        /// Cancela la devolución; el DTO lleva el estatus que tenía, así sólo una devolución activa revierte sus movimientos.
        /// </summary>
        public DevolucionDTO cancelar(Devolucion devolucion, TipoConexion tipoConexion)
        {
            var dto = primero<DevolucionDTO>("SELECT idDevolucion, consecutivo, folio, estatus FROM Devolucion WHERE idDevolucion = @idDevolucion", new { devolucion.idDevolucion }, tipoConexion);
            // If the id is not found, nothing is updated and null is returned.
            if (dto != null)
            {
                // This is set before the update because @estatus binds to this property;
                // fechaModificacion and usuarioModificacion also come from the caller's object.
                devolucion.estatus = EstatusVentas.CANCELADA;
                ejecutar("UPDATE Devolucion SET estatus = @estatus, fechaModificacion = @fechaModificacion, usuarioModificacion = @usuarioModificacion WHERE idDevolucion = @idDevolucion",
                    devolucion, tipoConexion);
            }
            return dto;
        }

        public long cambiarEstatusFinanciero(Devolucion devolucion, TipoConexion tipoConexion)
        {
            // Returns the id when a row was affected and 0 otherwise.
            return ejecutar("UPDATE Devolucion SET estatusFinanciero = @estatusFinanciero, comentariosEstatus = @comentariosEstatus, fechaModificacion = @fechaModificacion, " +
                "usuarioModificacion = @usuarioModificacion WHERE idDevolucion = @idDevolucion", devolucion, tipoConexion) > 0 ? devolucion.idDevolucion : 0;
        }
    }
}
