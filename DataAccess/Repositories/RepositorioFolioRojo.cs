using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioFolioRojo : IRepositorioFolioRojo
    {
        public long entityAdd(FolioRojo folioRojo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(FolioRojo folioRojo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<FolioRojo> obtenerFoliosRemision(long idElemento, Elemento elemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int validarFolioCapturado(long idElemento, Elemento elemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int validarFolioRojo(long idElemento, Elemento elemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int validarFolioRojoExistente(int folioRojo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
