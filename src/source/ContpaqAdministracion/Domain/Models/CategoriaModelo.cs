/*
 * Lists and saves category records through a category repository created in the constructor.
 * Inserts and updates use the tipoConexion inherited from ModoConexion, while both catalogo
 * overloads call the repository without a connection type.
 */
using System.Collections.Generic;
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class CategoriaModelo : ModoConexion
    {
        IRepositorioCategoria repositorioCategoria;

        public CategoriaModelo()
        {
            repositorioCategoria = new RepositorioCategoria();
        }

        public IEnumerable<Categoria> catalogo()
        {
            return this.repositorioCategoria.entityList();
        }

        public IEnumerable<Categoria> catalogo(bool esCombo)
        {
            return this.repositorioCategoria.catalogo(esCombo);
        }

        public int guardar(Categoria categoria)
        {
            int resultado  = 0;
            // An idCategoria of 0 marks a new category, which is inserted; any other id updates
            // the existing row. In both cases the repository result is returned cast to int.
            if (categoria.idCategoria == 0)
            {
                resultado = (int)this.repositorioCategoria.entityAdd(categoria, tipoConexion);
            }
            else
            {
                resultado = (int)this.repositorioCategoria.entityUpdate(categoria, tipoConexion);
            }
            return resultado;
        }
    } 
}
