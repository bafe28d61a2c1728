/*
 * Lists and saves product-availability records through a repository built in the constructor.
 * Saves go to the connection named by the inherited tipoConexion, while both catalogo overloads
 * call the repository without one, so listings use whatever connection the repository itself
 * chooses.
 */
using System.Collections.Generic;
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class DisponibilidadProductoModelo : ModoConexion
    {
        IRepositorioDisponibilidadProducto repositorioDisponibilidadProducto;

        public DisponibilidadProductoModelo()
        {
            repositorioDisponibilidadProducto = new RepositorioDisponibilidadProducto();
        }

        public IEnumerable<DisponibilidadProducto> catalogo()
        {
            return this.repositorioDisponibilidadProducto.entityList();
        }

        public IEnumerable<DisponibilidadProducto> catalogo(bool esCombo)
        {
            return this.repositorioDisponibilidadProducto.catalogo(esCombo);
        }

        public int guardar(DisponibilidadProducto disponibilidadProducto)
        {
            int resultado = 0;
            // An idDisponibilidadProducto of 0 means the record is new and is added; any other
            // value updates the existing record. Either way the repository result is cast to int
            // before it is returned to the caller.
            if (disponibilidadProducto.idDisponibilidadProducto == 0)
            {
                resultado = (int)this.repositorioDisponibilidadProducto.entityAdd(disponibilidadProducto, tipoConexion);
            }
            else
            {
                resultado = (int)this.repositorioDisponibilidadProducto.entityUpdate(disponibilidadProducto, tipoConexion);
            }
            return resultado;
        }
    }
}
