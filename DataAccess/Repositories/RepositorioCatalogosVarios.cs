/*
 * Reads the acquisition catalog using the query from ConsultaCombo.sql, passing esCombo as a query
 * parameter.
 */
using System.Collections.Generic;
using Common.Entities;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioCatalogosVarios : RepositorioBase, IRepositorioCatalogosVarios
    {
        public IEnumerable<CatalogoAdquisicion> catalogoAquisicionEmpleados(bool esCombo)
        {
            return leer<CatalogoAdquisicion>(ConsultaCombo.sql("CatalogoAdquisicion"), new { esCombo });
        }
    }
}
