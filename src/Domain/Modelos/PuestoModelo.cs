/*
 * Lists and saves job positions through IRepositorioPuesto, using the inherited connection mode
 * for writes. The parameterless catalogo returns the full entity list, while the esCombo overload
 * goes to the repository's catalogo.
 */
using System.Collections.Generic;

using Common.Entities;

using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class PuestoModelo : ModoConexion
    {
        IRepositorioPuesto repositorioPuesto;
        public PuestoModelo()
        {
            repositorioPuesto = new RepositorioPuesto();
        }

        public IEnumerable<Puesto> catalogo()
        {
            return repositorioPuesto.entityList();
        }

        public IEnumerable<Puesto> catalogo(bool esCombo)
        {
            return repositorioPuesto.catalogo(esCombo);
        }

        /// <summary>
        /// Inserts when idPuesto is 0, otherwise updates; the repository result is narrowed to int.
        /// No internet mirror or branch movement is recorded.
        /// </summary>
        public int guardar(Puesto puesto)
        {
            int resultado = 0;
            if (puesto.idPuesto == 0)
            {
                resultado = (int)repositorioPuesto.entityAdd(puesto, tipoConexion);
            }
            else
            {
                resultado = (int)repositorioPuesto.entityUpdate(puesto, tipoConexion);
            }
            return resultado;
        }
    }
}
