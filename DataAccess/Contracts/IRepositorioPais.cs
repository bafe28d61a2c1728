/*
 * Defines a single catalogo query returning Pais entries, taking an esCombo flag and a
 * nacionalidad string.
 */
using System.Collections.Generic;
using Common.Entities;

namespace DataAccess.Contracts
{
    public interface IRepositorioPais
    {
        IEnumerable<Pais> catalogo(bool esCombo, string nacionalidad);
    }
}
