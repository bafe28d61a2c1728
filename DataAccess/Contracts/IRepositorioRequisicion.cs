/*
 * Defines access to Requisicion records, and every member takes a TipoConexion.
 */
using System;
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioRequisicion
    {
        int actualizarNumeroImpresion(Requisicion requisicion, TipoConexion tipoConexion);
        int asignarChofer(Requisicion requisicion, TipoConexion tipoConexion);
        /// <summary>
        /// Takes and returns a Requisicion, so the search values travel inside the entity itself.
        /// </summary>
        Requisicion buscar(Requisicion requisicion, TipoConexion tipoConexion);
        /// <summary>
        /// Looks up by an idOrigen rather than the requisicion's own id.
        /// </summary>
        Requisicion buscarPorIdOrigen(long idOrigen, TipoConexion tipoConexion);
        long entityUpdate(Requisicion requisicion, TipoConexion tipoConexion);
        /// <summary>
        /// Returns an int, while entityUpdate returns a long.
        /// </summary>
        int guardar(Requisicion requisicion, TipoConexion tipoConexion);
        /// <summary>
        /// Returns CatalogoRequisicion entries for a fechaInicio–fechaFin range.
        /// </summary>
        IEnumerable<CatalogoRequisicion> obtenerRequisiciones(DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion);
        int regresarEstatus(Requisicion requisicion, TipoConexion tipoConexion);
    }
}
