/*
 * UsoInterno records with their product lines. entityAdd inserts the header, then one
 * ProductoUsoInterno row per product. buscar reads both back, and cancelling sets a flag on the
 * header.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioUsoInterno : RepositorioBase, IRepositorioUsoInterno
    {
        /// <summary>El consecutivo del uso interno es su id.</summary>
        public UsoInterno buscar(int consecutivo, TipoUsoInterno tipo, TipoConexion tipoConexion)
        {
            // Both id and tipo must match, so a consecutivo of another tipo finds nothing.
            // Products are read only when the header was found.
            var usoInterno = leerPrimero<UsoInterno>("SELECT * FROM UsoInterno WHERE idUsoInterno = @consecutivo AND tipo = @tipo",
                new { consecutivo, tipo = (int)tipo }, tipoConexion);
            if (usoInterno != null)
                usoInterno.productosAlmacen = leer<ProductoAlmacen>("SELECT idProducto, cantidad FROM ProductoUsoInterno WHERE idUsoInterno = @consecutivo",
                    new { consecutivo }, tipoConexion);
            return usoInterno;
        }

        public int cancelarUsoInterno(UsoInterno usoInterno, TipoConexion tipoConexion)
        {
            // The cancelado = 0 condition makes a second cancel change nothing.
            return ejecutar("UPDATE UsoInterno SET cancelado = 1 WHERE idUsoInterno = @idUsoInterno AND cancelado = 0", new { usoInterno.idUsoInterno }, tipoConexion);
        }

        public long entityAdd(UsoInterno usoInterno, TipoConexion tipoConexion)
        {
            // Lines use the id returned by agregar, which is also the method's result.
            long id = agregar(usoInterno, tipoConexion);
            foreach (var producto in usoInterno.productosAlmacen)
                ejecutar("INSERT INTO ProductoUsoInterno (idUsoInterno, idProducto, cantidad) VALUES (@id, @idProducto, @cantidad)",
                    new { id, producto.idProducto, producto.cantidad }, tipoConexion);
            return id;
        }
    }
}
