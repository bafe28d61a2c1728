/*
 * Saves, looks up and updates purchase-style orders and their product lines. guardar numbers a new
 * order per branch and order type, writes the header, then replaces all product lines. buscar
 * loads the header and, if found, its lines. The remaining methods flip the surtida and cancelada
 * flags or change line quantities and prices, and most return the order id when a row changed and
 * 0 otherwise.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioOrden : RepositorioBase, IRepositorioOrden
    {
        public OrdenDTO guardar(Orden orden, TipoConexion tipoConexion)
        {
            // Numbering applies only to a brand-new order with no number yet: the next number is
            // the highest for that branch and order type plus one, e.g. highest 41 gives 42, and
            // no prior orders gives COALESCE 0 + 1 = 1.
            if (orden.idOrden == 0 && orden.consecutivo == 0)
                orden.consecutivo = primero<int>("SELECT COALESCE(MAX(consecutivo), 0) + 1 FROM Orden WHERE idSucursal = @idSucursal AND tipoOrden = @tipoOrden",
                    new { orden.sucursal.idSucursal, orden.tipoOrden }, tipoConexion);
            // A new order skips the update because of the short-circuit; an existing order whose
            // update changed no rows is inserted instead.
            if (orden.idOrden == 0 || actualizar(orden, tipoConexion) == 0)
                agregar(orden, tipoConexion);
            // Product lines are replaced, not merged: every stored line for the order is deleted
            // and the current list is inserted again.
            ejecutar("DELETE FROM ProductoOrden WHERE idOrden = @idOrden", new { orden.idOrden }, tipoConexion);
            foreach (var producto in orden.productos)
            {
                producto.idOrden = orden.idOrden;
                // The id is reset to 0 so each line goes in as a new row, linked to the order id
                // held after the header save.
                producto.idProductoOrden = 0;
                agregar(producto, tipoConexion);
            }
            return new OrdenDTO { idOrden = orden.idOrden, idSucursal = orden.sucursal.idSucursal, consecutivo = orden.consecutivo, tipoOrden = orden.tipoOrden };
        }

        public Orden buscar(OrdenDTO ordenDTO, TipoConexion tipoConexion)
        {
            // A non-zero idOrden finds the order by id alone; with idOrden 0 the branch,
            // consecutive number and order type locate it. Null is returned when nothing matches,
            // and product lines are then not queried.
            var orden = leerPrimero<Orden>("SELECT * FROM Orden WHERE idOrden = @idOrden OR (@idOrden = 0 AND idSucursal = @idSucursal AND consecutivo = @consecutivo AND tipoOrden = @tipoOrden)",
                ordenDTO, tipoConexion);
            if (orden != null)
                orden.productos = leer<ProductoOrden>("SELECT * FROM ProductoOrden WHERE idOrden = @idOrden ORDER BY idProductoOrden", new { orden.idOrden }, tipoConexion);
            return orden;
        }

        public long cancelarDescontinuar(Orden orden)
        {
            return ejecutar("UPDATE Orden SET cancelada = 1 WHERE idOrden = @idOrden", new { orden.idOrden }) > 0 ? orden.idOrden : 0;
        }

        public long surtirOrden(Orden orden, TipoConexion tipoConexion)
        {
            // Cancelled orders are never marked supplied; the method then returns 0.
            return ejecutar("UPDATE Orden SET surtida = 1 WHERE idOrden = @idOrden AND cancelada = 0", new { orden.idOrden }, tipoConexion) > 0 ? orden.idOrden : 0;
        }

        public long surtirProductosOrden(Orden orden, TipoConexion tipoConexion)
        {
            // Returns the total rows changed across all lines, 0 for an empty product list. Lines
            // match on order and product, so duplicate product lines all receive the same
            // quantity.
            return orden.productos.Sum(p => ejecutar("UPDATE ProductoOrden SET cantidadSurtida = @cantidadSurtida WHERE idOrden = @idOrden AND idProducto = @idProducto",
                new { orden.idOrden, p.idProducto, p.cantidadSurtida }, tipoConexion));
        }

        public long quitarSurtido(Orden orden, TipoConexion tipoConexion)
        {
            // Quantities are zeroed first and unconditionally; the returned id depends only on
            // whether the order was still flagged as supplied.
            ejecutar("UPDATE ProductoOrden SET cantidadSurtida = 0 WHERE idOrden = @idOrden", new { orden.idOrden }, tipoConexion);
            return ejecutar("UPDATE Orden SET surtida = 0 WHERE idOrden = @idOrden AND surtida = 1", new { orden.idOrden }, tipoConexion) > 0 ? orden.idOrden : 0;
        }

        public int actualizarPrecioNegociado(long idOrden, long idProducto, double precioCompraOrden, TipoConexion tipoConexion)
        {
            return ejecutar("UPDATE ProductoOrden SET precioCompraOrden = @precioCompraOrden WHERE idOrden = @idOrden AND idProducto = @idProducto",
                new { idOrden, idProducto, precioCompraOrden }, tipoConexion);
        }

        public bool validarOrdenInternet(long idOrden, long idSucursal)
        {
            // Always checks against the remote database, confirming that the order exists and
            // belongs to that branch.
            return primero<long>("SELECT COUNT(*) FROM Orden WHERE idOrden = @idOrden AND idSucursal = @idSucursal", new { idOrden, idSucursal }, TipoConexion.BaseDatosRemota) > 0;
        }

        public List<SolicitaOrden> listaOrdenSolicita(long idSucursal)
        {
            // Lists only orders still pending, neither supplied nor cancelled, in numbering order.
            return leer<SolicitaOrden>("SELECT idOrden, consecutivo, idSucursal FROM Orden WHERE idSucursal = @idSucursal AND surtida = 0 AND cancelada = 0 ORDER BY consecutivo",
                new { idSucursal });
        }
    }
}
