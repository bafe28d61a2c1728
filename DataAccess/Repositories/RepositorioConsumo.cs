using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioConsumo : IRepositorioConsumo
    {
        public long actualizarMovimiento(MovimientoConsumo movimientoConsumo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Consumo consumoPorConsecutivo(int consecutivo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Consumo consumoPorId(long idConsumo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public void eliminarMovimientos(long idConsumo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool eliminarMovimientosporEstatus(long idConsumo, EstatusMovimientoPrestamoAhorro estatus, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Consumo consumo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Consumo consumo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long guardarMovimiento(MovimientoConsumo movimientoConsumo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool guardarMovimientos(Consumo consumo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public void guardarProductosConsumo(Consumo consumo, TipoConexion mySQL)
        {
            throw new System.NotImplementedException();
        }

        public List<Consumo> listadoConsumos(long idEmpleado, long idSucursal, Nomina nomina, bool mostrarTerminados, List<UsuarioConcepto> conceptos, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public MovimientoConsumo obtenerMovimientosPorIds(long idConsumo, long idMovimientoConsumo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool procesarMovimiento(MovimientoConsumo movimientoConsumo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<ProductoConsumo> productosConsumo(long idConsumo, string codigoConcepto, TipoConexion sQLServer)
        {
            throw new System.NotImplementedException();
        }

        public bool terminarConsumos(List<long> idsConsumoTerminar, string usuarioTerminado)
        {
            throw new System.NotImplementedException();
        }
    }
}
