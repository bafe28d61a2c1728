using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class VentaAtipicaModelo : ModoConexion
    {
        IRepositorioVentaAtipica repositorioVentaAtipica;
        /// <summary>
        /// Constructor
        /// </summary>
        public VentaAtipicaModelo()
        {
            repositorioVentaAtipica = new RepositorioVentaAtipica();
        }

        ///<summary>
        ///Guardar venta atipica
        ///</summary>
        public long guardar(VentaAtipica ventaAtipica)
        {          
            // Always inserts. Unlike the other models here, there is no id check that switches to
            // an update.
            return repositorioVentaAtipica.entityAdd(ventaAtipica, tipoConexion);
        }

        ///<summary>
        /// Método que valida si existe la venta atipica por medio de su id
        ///</summary>
        public VentaAtipica validarVentaAtipicaExistente(long idElemento)
        {
            return repositorioVentaAtipica.validarVentaAtipicaExistente(idElemento, tipoConexion);
        }
    }
}
