/*
 * Lists and saves company records through a company repository created in the constructor. The
 * inherited tipoConexion is passed only on add and update; the listings pass none.
 */
using System.Collections.Generic;
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class EmpresaModelo : ModoConexion
    {
        IRepositorioEmpresa repositorioEmpresa;

        public EmpresaModelo()
        {
            repositorioEmpresa = new RepositorioEmpresa();
        }

        public IEnumerable<Empresa> catalogo()
        {
            return this.repositorioEmpresa.entityList();
        }

        public IEnumerable<Empresa> catalogo(bool esCombo)
        {
            return this.repositorioEmpresa.catalogo(esCombo);
        }

        public int guardar(Empresa empresa)
        {
            int resultado  = 0;
            // idEmpresa 0 triggers an insert and anything else an update, and the repository's
            // result comes back cast to int.
            if (empresa.idEmpresa == 0)
            {
                resultado = (int)this.repositorioEmpresa.entityAdd(empresa, tipoConexion);
            }
            else
            {
                resultado = (int)this.repositorioEmpresa.entityUpdate(empresa, tipoConexion);
            }
            return resultado;
        }
    } 
}
