/*
 * Manages the spare-part catalog and the parts used on truck services through the spare-part
 * repository. Saving a part inserts when idRefaccion is 0 and updates otherwise. Service links can
 * be saved, validated, given new quantities, listed and removed, and part codes can be checked for
 * duplicates. Most calls pass the inherited connection type, while both catalog listings and the
 * category list take none.
 */
using System.Collections.Generic;
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class RefaccionModelo : ModoConexion
    {
        IRepositorioRefaccion repositorioRefaccion; 

        public RefaccionModelo()
        {
            repositorioRefaccion = new RepositorioRefaccion();
        }

        /// <summary>
        /// Returns the repository's insert or update result unchanged; a value of 0 or less comes
        /// straight back to the caller.
        /// </summary>
        public long guardar(Refaccion refaccion)
        {
            long result = 0;

            if (refaccion.idRefaccion == 0)
            {
                result = repositorioRefaccion.entityAdd(refaccion, tipoConexion);
            }
            else
            {
                result = repositorioRefaccion.entityUpdate(refaccion, tipoConexion);
            }

            return result;
        }

        /// <summary>
        /// The parameterless overload returns the repository's generic entity list. The other
        /// overload lets the repository shape the list according to esCombo.
        /// </summary>
        public IEnumerable<Refaccion> catalogo()
        {
            return repositorioRefaccion.entityList();
        }

        public IEnumerable<Refaccion> catalogo(bool esCombo)
        {
            return repositorioRefaccion.catalogo(esCombo);
        }

        public Refaccion refaccionPorId(long idRefaccion)
        {
            return repositorioRefaccion.refaccionPorId(idRefaccion, tipoConexion);
        }

        public long guardarRefaccionServicio(RefaccionServicio refaccionServicio)
        {
            return repositorioRefaccion.guardarRefaccionServicio(refaccionServicio, tipoConexion);
        }
        public bool validarRefaccionServicio(RefaccionServicio refaccionServicio)
        {
            return repositorioRefaccion.validarRefaccionServicio(refaccionServicio, tipoConexion);
        }
        /// <summary>
        /// Changes the quantity on an existing service-part link and returns the repository's
        /// count.
        /// </summary>
        public int actualizarCantidadServicioRefaccion(RefaccionServicio refaccionServicio)
        {
            return repositorioRefaccion.actualizarCantidadServicioRefaccion(refaccionServicio, tipoConexion);
        }
        public List<RefaccionServicio> refaccionesServicio(long idServicioCamion)
        {
            return repositorioRefaccion.refaccionesServicio(idServicioCamion, tipoConexion);
        }
        public int eliminarServicioRefaccion(RefaccionServicio refaccionServicio)
        {
            return repositorioRefaccion.eliminarServicioRefaccion(refaccionServicio, tipoConexion);
        }
        /// <summary>
        /// Sends the part's own id along with the code, so the repository check is made for that
        /// specific part.
        /// </summary>
        public bool validarCodigoExistente(string codigo, long idRefaccion)
        {
            return repositorioRefaccion.validarCodigoExistente(codigo, idRefaccion, tipoConexion);
        }

        public List<CategoriaRefaccion> categoriaRefaccion()
        {
            return repositorioRefaccion.categoriaRefaccion();
        }
    }
}
