using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioOrden : IRepositorioOrden
    {
        public int actualizarPrecioNegociado(long idOrden, long idProducto, double precioCompraOrden, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Orden buscar(OrdenDTO ordenDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long cancelarDescontinuar(Orden orden)
        {
            throw new System.NotImplementedException();
        }

        public OrdenDTO guardar(Orden orden, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<SolicitaOrden> listaOrdenSolicita(long idSucursal)
        {
            throw new System.NotImplementedException();
        }

        public long quitarSurtido(Orden orden, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long surtirOrden(Orden orden, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long surtirProductosOrden(Orden orden, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool validarOrdenInternet(long idOrden, long idSucursal)
        {
            throw new System.NotImplementedException();
        }
    }
}
