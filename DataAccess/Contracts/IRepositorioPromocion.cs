/*
 * Defines access to Promocion records, found by consecutivo, by id or by productoBase.
 * obtenerLineasPromocion is the only member without a TipoConexion.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioPromocion
    {
        Promocion buscarPromocion(int consecutivo, TipoConexion tipoConexion);
        IEnumerable<Promocion> buscarPromocionProducto(long productoBase, TipoConexion tipoConexion);
        long entityAdd(Promocion promocion, TipoConexion tipoConexion);
        long entityUpdate(Promocion promocion, TipoConexion tipoConexion);
        IEnumerable<Promocion> listaPromociones(ReporteDTO reporteDTO, TipoConexion tipoConexion);
        List<Linea> obtenerLineasPromocion();
        /// <summary>
        /// Returns an int rather than a bool, and is keyed by productoBase like
        /// buscarPromocionProducto.
        /// </summary>
        int promocionExistente(long productoBase, TipoConexion tipoConexion);
        Promocion promocionPorId(long idPromocion, TipoConexion tipoConexion);
    }
}
