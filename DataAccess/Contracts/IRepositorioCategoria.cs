/*
 * Declares the Categoria repository: catalogo and entityList read without a TipoConexion, and add
 * and update write through a caller-chosen connection, returning a long.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCategoria
    {
        IEnumerable<Categoria> catalogo(bool esCombo);
        long entityAdd(Categoria categoria, TipoConexion tipoConexion);
        IEnumerable<Categoria> entityList();
        long entityUpdate(Categoria categoria, TipoConexion tipoConexion);
    }
}
