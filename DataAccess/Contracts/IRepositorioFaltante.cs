/*
 * Declares the Faltante repository: add, update and an unfiltered list, plus a DataTable listing
 * filtered by an estatus string and a duplicate check.
 */
using System.Collections.Generic;
using System.Data;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioFaltante
    {
        long entityAdd(Faltante faltante, TipoConexion tipoConexion);
        IEnumerable<Faltante> entityList();
        long entityUpdate(Faltante faltante, TipoConexion tipoConexion);
        DataTable listaFaltantes(string estatus, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a whole Faltante and returns a bool, so it can be called before entityAdd.
        /// </summary>
        bool validarExistente(Faltante faltante, TipoConexion tipoConexion);
    }
}
