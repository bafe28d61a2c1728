/*
 * Reads the movement catalog, either whole or for one adjustment type, ordered by key.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioCatalogoMovimientos : RepositorioBase, IRepositorioCatalogoMovimientos
    {
        public IEnumerable<CatalogoMovimientos> catalogo(TipoAjuste tipo)
        {
            // The enum is bound as its int value to match the tipo column.
            return leer<CatalogoMovimientos>("SELECT * FROM CatalogoMovimientos WHERE tipo = @tipo ORDER BY idCatalogoMovimientos", new { tipo = (int)tipo });
        }

        public IEnumerable<CatalogoMovimientos> entityList()
        {
            return leer<CatalogoMovimientos>("SELECT * FROM CatalogoMovimientos ORDER BY idCatalogoMovimientos");
        }
    }
}
