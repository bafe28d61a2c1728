using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioTraspaso : IRepositorioTraspaso
    {
        public void actualizarNumeroImpresion(long idTraspaso, string impresora, FlujoPedido estatusTraspaso, int numeroViaje)
        {
            throw new System.NotImplementedException();
        }

        public int asignarChofer(Traspaso traspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Traspaso buscar(TraspasoDTO traspasoDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long cancelar(Traspaso traspaso)
        {
            throw new System.NotImplementedException();
        }

        public TraspasoDTO guardar(Traspaso traspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int numeroViajesActual(long idTraspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<FlujoTraspaso> obtenerFlujosTraspaso(long idTraspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoTraspaso obtenerFlujoTraspaso(long idTraspaso, int numeroViaje, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoTraspaso registrarFlujo(Traspaso traspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int regresarFlujoTraspasos(long idTraspaso, FlujoPedido estatus, int numeroViaje, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoTraspaso replicarFlujo(FlujoTraspaso flujoTraspaso, bool esFaltante, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoTraspaso updateFlujoTraspaso(FlujoTraspaso flujoTraspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int validarOrden(long numeroOrden, long idSucursalDestino)
        {
            throw new System.NotImplementedException();
        }
    }
}
