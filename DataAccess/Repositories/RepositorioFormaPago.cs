/*
 * Returns every FormaPago row ordered by id, with no filter and no TipoConexion argument.
 */
using System.Collections.Generic;
using Common.Entities;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioFormaPago : RepositorioBase, IRepositorioFormaPago
    {
        public IEnumerable<FormaPago> entityList()
        {
            return leer<FormaPago>("SELECT * FROM FormaPago ORDER BY idFormaPago");
        }
    }
}
