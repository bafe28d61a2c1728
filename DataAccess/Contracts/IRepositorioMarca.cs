/*
 * Declares the Marca repository: catalogo and entityList read without a TipoConexion, and add and
 * update return a long.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioMarca
    {
        IEnumerable<Marca> catalogo(bool esCombo);
        long entityAdd(Marca marca, TipoConexion tipoConexion);
        IEnumerable<Marca> entityList();
        long entityUpdate(Marca marca, TipoConexion tipoConexion);
    }
}
