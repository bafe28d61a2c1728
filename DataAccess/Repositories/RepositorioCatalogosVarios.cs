using Common.Entities;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioCatalogosVarios : IRepositorioCatalogosVarios
    {
        public IEnumerable<CatalogoAdquisicion> catalogoAquisicionEmpleados(bool esCombo)
        {
            throw new System.NotImplementedException();
        }
    }
}
