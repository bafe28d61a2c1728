using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioDisponibilidadProducto : IRepositorioDisponibilidadProducto
    {
        public IEnumerable<DisponibilidadProducto> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(DisponibilidadProducto disponibilidadProducto, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<DisponibilidadProducto> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(DisponibilidadProducto disponibilidadProducto, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
