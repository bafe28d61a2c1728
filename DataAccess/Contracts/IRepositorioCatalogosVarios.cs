/*
 * Declares a single catalog query over CatalogoAdquisicion records, controlled by an esCombo flag.
 */
using System.Collections.Generic;
using Common.Entities;

namespace DataAccess.Contracts
{
    public interface IRepositorioCatalogosVarios
    {
        IEnumerable<CatalogoAdquisicion> catalogoAquisicionEmpleados(bool esCombo);
    }
}
