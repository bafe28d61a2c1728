using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioUnidadCompra : IRepositorioUnidadCompra
    {
        public IEnumerable<UnidadCompra> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(UnidadCompra unidadCompra, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(UnidadCompra unidadCompra, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
