using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioPrestamo : IRepositorioPrestamo
    {
        public void eliminarMovimientos(long idPrestamo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Prestamo prestamo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Prestamo prestamo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long guardarMovimiento(MovimientoPrestamo movimiento, TipoConexion sERVIDORLOCAL)
        {
            throw new System.NotImplementedException();
        }

        public bool guardarMovimientos(Prestamo prestamo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<Prestamo> listadoPrestamos(long idEmpleado, long idSucursal, Nomina nomina, bool mostrarTerminados, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public MovimientoPrestamo obtenerMovimientosPorIds(long idPrestamo, long idMovimientoPrestamo, TipoConexion sERVIDORLOCAL)
        {
            throw new System.NotImplementedException();
        }

        public Prestamo prestamoPorId(long idPrestamo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool procesarMovimiento(MovimientoPrestamo movimientoPrestamo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool terminarPrestamos(List<long> idsPrestamoTerminar, string usuarioTerminado)
        {
            throw new System.NotImplementedException();
        }
    }
}
