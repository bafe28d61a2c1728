using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioAjustesAlmacen : IRepositorioAjustesAlmacen
    {
        public long entityAdd(AjustesAlmacen ajustesAlmacen, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosAdquisicion(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosAjustesAlmacen(AjustesAlmacen ajustesAlmacen, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosConsumo(Consumo consumo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosContrarios(List<MovimientoContrarioDTO> movimientosContrarios, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosDevolucion(Devolucion devolucion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosFrente(Envio envio, TipoEnvio tipoEnvio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosMaterialDaniado(MaterialDaniado materialDaniado, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosOrdenQuitarSurtido(Orden orden, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosOrdenQuitarSurtidoUniforme(Orden orden, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosOrdenSurtida(Orden orden, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosOrdenSurtidaUniforme(Orden orden, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosProduccion(Produccion produccion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosRemision(RemisionDTO remisionDTO, IEnumerable<ProductoRemision> productosRemision, TipoConexion tipoConexion, bool vieneDeModificacion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosRemisionNoEntregado(RemisionDTO remisionDTO, IEnumerable<ProductoEnvio> productosEnvio, TipoConexion tipoConexion, bool vieneDeModificacion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosTicket(TicketDTO ticketDTO, IEnumerable<ProductoTicket> productosTicket)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosTraspaso(TraspasoDTO traspasoDTO, IEnumerable<ProductoTraspaso> productoTraspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosTraspasoUniforme(TraspasoDTO traspasoDTO, IEnumerable<UniformeTraspaso> productoTraspaso, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosUsoInterno(UsoInterno usoInterno)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosVale(Vale vale, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
