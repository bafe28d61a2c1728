/*
 * Saves and reads MaterialDaniado records as a header with lines in ProductoMaterialDaniado.
 * guardar assigns the next consecutivo and the creation time, inserts the header, and then inserts
 * each line linked to it. buscar loads the header and, when it exists, its lines in renglon order.
 */
using System;
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioMaterialDaniado : RepositorioBase, IRepositorioMaterialDaniado
    {
        public MaterialDaniado buscar(MaterialDaniado materialDaniado, TipoConexion tipoConexion)
        {
            var encontrado = leerPrimero<MaterialDaniado>("SELECT * FROM MaterialDaniado WHERE idMaterialDaniado = @idMaterialDaniado",
                new { materialDaniado.idMaterialDaniado }, tipoConexion);
            // A missing header returns null without querying for lines.
            if (encontrado != null)
                encontrado.productosMaterialDaniado = leer<ProductoMaterialDaniado>(
                    "SELECT * FROM ProductoMaterialDaniado WHERE idMaterialDaniado = @idMaterialDaniado ORDER BY renglon", new { materialDaniado.idMaterialDaniado }, tipoConexion);
            return encontrado;
        }

        public long entityUpdate(MaterialDaniado materialDaniado, TipoConexion tipoConexion)
        {
            return actualizar(materialDaniado, tipoConexion);
        }

        /// <summary>Guarda el material dañado con el siguiente consecutivo y sus productos; regresa los registros guardados.</summary>
        public int guardar(MaterialDaniado materialDaniado, TipoConexion tipoConexion)
        {
            // The next number is the highest stored plus one: with 41 as the maximum the new
            // record gets 42, and an empty table gives 1.
            materialDaniado.consecutivo = primero<int>("SELECT COALESCE(MAX(consecutivo), 0) + 1 FROM MaterialDaniado", null, tipoConexion);
            materialDaniado.fechaCreacion = DateTime.Now;
            agregar(materialDaniado, tipoConexion);
            // productosMaterialDaniado must not be null. Each line takes the header's
            // idMaterialDaniado, so the header insert has to run first.
            foreach (var producto in materialDaniado.productosMaterialDaniado)
            {
                producto.idMaterialDaniado = materialDaniado.idMaterialDaniado;
                agregar(producto, tipoConexion);
            }
            // With three lines, the result is 4.
            return 1 + materialDaniado.productosMaterialDaniado.Count;
        }

        public IEnumerable<CatalogoMaterialDaniado> obtenerMaterialDaniado(DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion)
        {
            // The LEFT JOIN keeps records whose branch has no Sucursal row, with sucursalOrigen
            // null. Dates are compared by whole day.
            return leer<CatalogoMaterialDaniado>("SELECT m.idMaterialDaniado, m.consecutivo, m.origen, m.consecutivoOrigen, m.cliente, s.descripcion AS sucursalOrigen, " +
                "m.fechaCreacion FROM MaterialDaniado m LEFT JOIN Sucursal s ON s.idSucursal = m.idSucursal " +
                "WHERE DATE(m.fechaCreacion) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin) ORDER BY m.idMaterialDaniado",
                new { fechaInicio, fechaFin }, tipoConexion);
        }

        public int validarExistenciaMaterialDaniado(long idOrigen, TipoConexion tipoConexion)
        {
            // A count above 0 means records already exist for that idOrigen.
            return primero<int>("SELECT COUNT(*) FROM MaterialDaniado WHERE idOrigen = @idOrigen", new { idOrigen }, tipoConexion);
        }
    }
}
