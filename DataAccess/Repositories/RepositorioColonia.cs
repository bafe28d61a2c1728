using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioColonia : IRepositorioColonia
    {
        public IEnumerable<CatalogoColonia> catalogo()
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoColonia> catalogo(long idMunicipio, bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public Colonia coloniaPorId(long idColonia, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Colonia colonia, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Colonia colonia, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public ParametroColonia parametrosColonia(double kilometros, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
