using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioUnidadMedida : IRepositorioUnidadMedida
    {
        public IEnumerable<UnidadMedida> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(UnidadMedida unidadMedida, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
