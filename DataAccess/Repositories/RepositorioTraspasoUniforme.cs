using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioTraspasoUniforme : IRepositorioTraspasoUniforme
    {
        public void actualizarNumeroImpresion(long idTraspaso, string impresora, EstatusVentas estatusTraspaso)
        {
            throw new System.NotImplementedException();
        }

        public int asignarChofer(TraspasoUniforme traspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public TraspasoUniforme buscar(TraspasoDTO traspasoDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long cancelar(TraspasoUniforme traspaso)
        {
            throw new System.NotImplementedException();
        }

        public TraspasoDTO guardar(TraspasoUniforme traspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int numeroViajesActual(long idTraspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<FlujoTraspasoUniforme> obtenerFlujosTraspaso(long idTraspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoTraspasoUniforme obtenerFlujoTraspaso(long idTraspaso, int numeroViaje, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoTraspasoUniforme registrarFlujo(TraspasoUniforme traspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int regresarFlujoTraspasos(long idTraspaso, FlujoPedido estatus, int numeroViaje, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoTraspasoUniforme replicarFlujo(FlujoTraspasoUniforme flujoTraspaso, bool esFaltante, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoTraspasoUniforme updateFlujoTraspaso(FlujoTraspasoUniforme flujoTraspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int validarOrden(long numeroOrden, long idSucursalDestino)
        {
            throw new System.NotImplementedException();
        }
    }
}
