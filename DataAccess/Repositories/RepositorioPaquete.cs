/*
 * Stores packages and their product lines. Reads attach the lines after the header, while inserts
 * and updates write the header first and then reinsert every line linked to the package id.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioPaquete : RepositorioBase, IRepositorioPaquete
    {
        public Paquete buscarPaquetePorIdCodigo(long idPaquete, string codigo, bool esPorCodigo, TipoConexion tipoConexion)
        {
            // esPorCodigo picks the column searched; both values are passed, and the unused one is
            // ignored by the SQL.
            Paquete paquete = leerPrimero<Paquete>("SELECT * FROM Paquete WHERE " + (esPorCodigo ? "codigo = @codigo" : "idPaquete = @idPaquete"),
                new { idPaquete, codigo }, tipoConexion);
            if (paquete != null)
                paquete.productos.AddRange(productosPaquete(paquete.idPaquete, tipoConexion));
            return paquete;
        }

        public long entityAdd(Paquete paquete, TipoConexion tipoConexion)
        {
            long idPaquete = agregar(paquete, tipoConexion);
            // The lines are linked through paquete.idPaquete, so this reads the id held after the
            // header insert.
            guardarProductos(paquete, tipoConexion);
            return idPaquete;
        }

        public IEnumerable<Paquete> entityList()
        {
            return leer<Paquete>("SELECT * FROM Paquete ORDER BY descripcion");
        }

        public long entityUpdate(Paquete paquete, TipoConexion tipoConexion)
        {
            long idPaquete = actualizar(paquete, tipoConexion);
            // Lines are replaced only when the header update returned a positive value; that same
            // value is returned.
            if (idPaquete > 0)
            {
                ejecutar("DELETE FROM ProductoPaquete WHERE idPaquete = @idPaquete", new { idPaquete }, tipoConexion);
                guardarProductos(paquete, tipoConexion);
            }
            return idPaquete;
        }

        void guardarProductos(Paquete paquete, TipoConexion tipoConexion)
        {
            foreach (ProductoPaquete productoPaquete in paquete.productos)
            {
                // Reset to 0 so every line is inserted as a new row under this package.
                productoPaquete.idProductoPaquete = 0;
                productoPaquete.idPaquete = paquete.idPaquete;
                agregar(productoPaquete, tipoConexion);
            }
        }

        public IEnumerable<ProductoPaquete> productosPaquete(long idPaquete, TipoConexion tipoConexion)
        {
            // LEFT JOIN keeps lines whose product row is missing; their description is then null.
            return leer<ProductoPaquete>("SELECT pp.idProductoPaquete, pp.idPaquete, pp.idProducto, pp.cantidad, p.descripcion FROM ProductoPaquete pp "
                + "LEFT JOIN Producto p ON p.idProducto = pp.idProducto WHERE pp.idPaquete = @idPaquete", new { idPaquete }, tipoConexion);
        }
    }
}
