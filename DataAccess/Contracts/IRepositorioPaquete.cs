/*
 * Defines access to Paquete records and their ProductoPaquete contents. entityList takes no
 * TipoConexion, while every other member does.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioPaquete
    {
        /// <summary>
        /// Takes both idPaquete and codigo together with an esPorCodigo flag.
        /// </summary>
        Paquete buscarPaquetePorIdCodigo(long idPaquete, string codigo, bool esPorCodigo, TipoConexion tipoConexion);
        long entityAdd(Paquete paquete, TipoConexion tipoConexion);
        IEnumerable<Paquete> entityList();
        long entityUpdate(Paquete paquete, TipoConexion tipoConexion);
        IEnumerable<ProductoPaquete> productosPaquete(long idPaquete, TipoConexion tipoConexion);
    }
}
