/*
 * Coordinates supply orders through RepositorioOrden, passing the connection mode inherited from
 * ModoConexion to most calls. Filling an order is a two-stage write. First the order is marked
 * filled. Then inventory movements are recorded through the workshop or the warehouse adjustment
 * model, depending on the order type, and the order's products are filled. Reversing a fill
 * records warehouse movements only after the repository reports success.
 */
using Common.Entities;
using Common.Objetos;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Domain.Models
{
    public class OrdenModelo: ModoConexion
    {
        //Con la interface IRepositorioOrden se consume el repositorio para las ordenes
        private IRepositorioOrden repositorioOrden;

        //Se crea el constructor para poderse consumir la clase
        public OrdenModelo()
        {
            //Instancia el repositorio y lo utiliza el constructor
            repositorioOrden = new RepositorioOrden();
        }

        //Metodo para buscar una orden de surtido
        public Orden buscar(OrdenDTO ordenDTO)
        {
            return this.repositorioOrden.buscar(ordenDTO, this.tipoConexion);
        }

        /// <summary>
        /// Unlike buscar and guardar, this call, validarOrdenInternet and listaOrdenSolicita pass
        /// no connection mode to the repository.
        /// </summary>
        public long cancelarDescontinuar(Orden orden)
        {
            return this.repositorioOrden.cancelarDescontinuar(orden);
        }
        //Metodo para guardar una orden de surtido
        public OrdenDTO guardar(Orden orden)
        {
            return this.repositorioOrden.guardar(orden, this.tipoConexion);
        }

        

        /// <summary>
        /// If surtirOrden returns 0 or less, that value is returned as is and no movements are
        /// written. On success, work orders record their movements through AjustesTallerModelo and
        /// every other order type through AjustesAlmacenModelo, before surtirProductosOrden runs.
        /// The value returned is that second step's result, not the first's.
        /// </summary>
        public long surtir(Orden orden)
        {
            long resultado = 0;
            resultado = this.repositorioOrden.surtirOrden(orden, this.tipoConexion);
            if (orden.tipoOrden == Common.ValueObjects.TipoOrden.tipoWorkOrder)
            {
                if (resultado > 0)
                {
                    AjustesTallerModelo ajustesTaller = new AjustesTallerModelo();
                    ajustesTaller.guardarMovimientosOrdenSurtida(orden);
                    resultado = this.repositorioOrden.surtirProductosOrden(orden, this.tipoConexion);                    
                }
            }
            else
            {
                if (resultado > 0)
                {
                    AjustesAlmacenModelo ajustesAlmacen = new AjustesAlmacenModelo();
                    ajustesAlmacen.guardarMovimientosOrdenSurtida(orden);
                    resultado = this.repositorioOrden.surtirProductosOrden(orden, this.tipoConexion);                    
                }                
            }
            return resultado;
        }

        /// <summary>
        /// Always uses the warehouse adjustment model, whatever the order type, and only when
        /// quitarSurtido returns a positive value; the repository's result is returned either way.
        /// </summary>
        public long quitarSurtido(Orden orden)
        {
            long resultado = 0;
            resultado = this.repositorioOrden.quitarSurtido(orden, this.tipoConexion);
            if (resultado > 0)
            {
                AjustesAlmacenModelo ajustesAlmacen = new AjustesAlmacenModelo();
                ajustesAlmacen.guardarMovimientosOrdenQuitarSurtido(orden);
            }
            return resultado;
        }

        public int actualizarPrecioNegociado(long idOrden, long idProducto, double precioCompraOrden)
        {
            int resultado = 0;
            resultado = this.repositorioOrden.actualizarPrecioNegociado(idOrden, idProducto, precioCompraOrden, this.tipoConexion);            
            return resultado;
        }


        public bool validarOrdenInternet(long idOrden, long idSucursal)
        {
            return this.repositorioOrden.validarOrdenInternet(idOrden, idSucursal);
        }

        public List<SolicitaOrden> listaOrdenSolicita(long idSucursal)
        {
            return repositorioOrden.listaOrdenSolicita(idSucursal);
        }
    }
}
