using System;
using System.Collections.Generic;
using System.Linq;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;


namespace Domain.Models
{
    /// <summary>
    /// Each wrapper passes the inherited tipoConexion, so changing it on the instance redirects
    /// every later call.
    /// </summary>
    public class PrestamoModelo : ModoConexion
    {
        private IRepositorioPrestamo repositorioPrestamo;

        public PrestamoModelo()
        {
            repositorioPrestamo = new RepositorioPrestamo();
        }

        /// <summary>
        /// Si el <paramref name="prestamo"/> es nuevo entonces lo agrega, en caso contrario lo actualiza
        /// </summary>
        /// <param name="prestamo">Prestamo que se actualizará en la base de datos</param>
        /// <returns>Id del prestamo modificado</returns>
        public long guardar(Prestamo prestamo)
        {
            long idGuardado = 0;

            // An idPrestamo of 0 marks a loan not yet stored; any other value is treated as
            // existing and updated.
            if(prestamo.idPrestamo == 0)
            {
                idGuardado = repositorioPrestamo.entityAdd(prestamo, tipoConexion);
            }
            else
            {
                idGuardado = repositorioPrestamo.entityUpdate(prestamo, tipoConexion);
            }

            return idGuardado;
        }

        /// <summary>
        /// Obtiene un derivado del listado de prestamos a partir de un el id del empleado y la nomina de la cual se obtendran sus prestamos
        /// </summary>
        /// <param name="idEmpleado">Id del empleado</param>
        /// <param name="idSucursal">Id de la sucursal en la cual se esta trabajando</param>
        /// <param name="nomina">Nomina de la cual se obtendrán los prestamos, en caso de no ser una nomina valida entrega el listado que no tenga ninguna nomina</param>
        /// <param name="mostrarTerminados">Si esta en true se cargarán los prestamos que se hayan terminado</param>
        /// <returns>Lista con los prestamos del mismo empleado</returns>
        public List<Prestamo> listadoPrestamos(long idEmpleado, long idSucursal, Nomina nomina, bool mostrarTerminados = false)
        {
            return repositorioPrestamo.listadoPrestamos(idEmpleado, idSucursal, nomina, mostrarTerminados, tipoConexion);
        }

        /// <summary>
        /// Obtiene un prestamo a través de el id del mismo
        /// </summary>
        /// <param name="idPrestamo">Id del prestamo a buscar</param>
        /// <returns>Prestamo a buscar</returns>
        public Prestamo prestamoPorId(long idPrestamo)
        {
            return repositorioPrestamo.prestamoPorId(idPrestamo, tipoConexion);
        }

        /// <summary>
        /// Realiza un movimiento del prestamo en la base de datos dependiendo del movimiento que se indique
        /// </summary>
        /// <returns>Si se realizó el prestamo correctamente</returns>
        public bool procesarMovimiento(MovimientoPrestamo movimientoPrestamo)
        {
            return repositorioPrestamo.procesarMovimiento(movimientoPrestamo, tipoConexion);
        }

        /// <summary>
        /// Realiza la migración de los prestamos
        /// </summary>
        /// <param name="idEmpleado">Id del empleado del cual se obtendrerán los prestamos</param>
        /// <param name="idSucursal">Id de la sucursal en la cual se esta trabajando</param>
        /// <param name="modoMovimiento">Modo de movimiento (Subir o bajar)</param>
        public bool migrarDescargarPrestamos(long idEmpleado, long idSucursal, ModoMovimiento modoMovimiento)
        {
            bool seRealizo = false;

            // Descargar reads from the local server and writes to the external one; any other mode
            // copies external loans into the local server.
            if (modoMovimiento == ModoMovimiento.Descargar)
            {
                // Overwrites whatever connection the instance had; after a Descargar call it is
                // always SERVIDORLOCAL.
                tipoConexion = TipoConexion.SERVIDORLOCAL;
                MovimientoPrestamo movimientoExistente = null;

                // A null nomina and false limit the read to loans without a payroll that are not
                // finished.
                List<Prestamo> prestamos = listadoPrestamos(idEmpleado, idSucursal, null, false);

                if (prestamos != null && prestamos.Count() > 0)
                {
                    // From here the wrappers prestamoPorId, obtenerMovimientosPorIds,
                    // procesarMovimiento and guardarMovimiento read tipoConexion, so they all hit
                    // the external server.
                    tipoConexion = TipoConexion.SERVIDOREXTERNO;

                    foreach (Prestamo prestamo in prestamos)
                    {
                        Prestamo prestamoExistente = prestamoPorId(prestamo.idPrestamo);
                        if (prestamoExistente == null)
                        {
                            repositorioPrestamo.entityAdd(prestamo, tipoConexion);
                        }
                        else
                        {
                            repositorioPrestamo.entityUpdate(prestamo, tipoConexion);

                        }

                        // Borramos los movimientos anteriores y los escribimos de nuevo
                        repositorioPrestamo.eliminarMovimientos(prestamo.idPrestamo, tipoConexion);
                       
                        // Movements are rewritten after the old ones are deleted, so
                        // prestamo.movimientos must not be null.
                        foreach (MovimientoPrestamo movimiento in prestamo.movimientos)
                        {
                            
                            // Existing movements are processed and missing ones inserted, both on
                            // the same server as the loan.
                            movimientoExistente = obtenerMovimientosPorIds(movimiento.idPrestamo, movimiento.idMovimientoPrestamo);
                            if (movimientoExistente != null)
                            {
                                procesarMovimiento(movimiento);
                            }
                            else
                            {
                                guardarMovimiento(movimiento);
                            }
                        }
                    }

                    // Restores the local connection; with an empty list it was never switched.
                    tipoConexion = TipoConexion.SERVIDORLOCAL;
                }
            }
            else
            {
                // This branch passes the connection to each repository call explicitly, so
                // tipoConexion is left unchanged.
                MovimientoPrestamo movimientoExistente = null;

                List<Prestamo> prestamos = repositorioPrestamo.listadoPrestamos(0,0,null, false, TipoConexion.SERVIDOREXTERNO);

                if (prestamos != null && prestamos.Count() > 0)
                {
                    foreach (Prestamo prestamo in prestamos)
                    {
                        Prestamo prestamoExistente = repositorioPrestamo.prestamoPorId(prestamo.idPrestamo, TipoConexion.SERVIDORLOCAL);
                        if (prestamoExistente == null)
                        {
                            repositorioPrestamo.entityAdd(prestamo, TipoConexion.SERVIDORLOCAL);
                        }
                        else
                        {
                            repositorioPrestamo.entityUpdate(prestamo, TipoConexion.SERVIDORLOCAL);
                        }

                        // Borramos los movimientos anteriores y los escribimos de nuevo
                        repositorioPrestamo.eliminarMovimientos(prestamo.idPrestamo, TipoConexion.SERVIDORLOCAL);
                        foreach (MovimientoPrestamo movimiento in prestamo.movimientos)
                        {
                            // The lookup runs on the local server, the same target the loan was
                            // just written to.
                            movimientoExistente = repositorioPrestamo.obtenerMovimientosPorIds(movimiento.idPrestamo, movimiento.idMovimientoPrestamo, TipoConexion.SERVIDORLOCAL);
                            if (movimientoExistente != null)
                            {
                                repositorioPrestamo.procesarMovimiento(movimiento, TipoConexion.SERVIDORLOCAL);
                            }
                            else
                            {
                                repositorioPrestamo.guardarMovimiento(movimiento, TipoConexion.SERVIDORLOCAL);
                            }
                        }
                    }
                }
            }

            // The result is true whenever no exception escapes; repository return values in either
            // branch are not checked.
            seRealizo = true;
            return seRealizo;
        }

        /// <summary>
        /// Obtiene un movimiento a traves de la id del prestamo del mismo y de la id del movimiento
        /// </summary>
        /// <param name="idPrestamo">Id del prestamo</param>
        /// <param name="idMovimientoPrestamo">Id del movimiento que pertenece a un prestamo</param>
        public MovimientoPrestamo obtenerMovimientosPorIds(long idPrestamo, long idMovimientoPrestamo)
        {
            return repositorioPrestamo.obtenerMovimientosPorIds(idPrestamo, idMovimientoPrestamo, tipoConexion);
        }

        /// <summary>
        /// Agrega un nuevo movimiento a la base de datos
        /// </summary>
        /// <param name="movimientoPrestamo">Movimiento a guardar</param>
        /// <returns>Id del elemento agregado</returns>
        public long guardarMovimiento(MovimientoPrestamo movimientoPrestamo)
        {
            return repositorioPrestamo.guardarMovimiento(movimientoPrestamo, tipoConexion);
        }

        /// <summary>
        /// Guarda los movimientos de un prestamo en la base de datos
        /// </summary>
        /// <returns>Si se guardo correctamente</returns>
        public bool guardarMovimientos(Prestamo prestamo)
        {
            return repositorioPrestamo.guardarMovimientos(prestamo, tipoConexion);
        }

        /// <summary>
        /// Unlike the other methods, this passes no tipoConexion, so the instance's connection
        /// setting does not apply here.
        /// </summary>
        public bool terminarPrestamos(List<long> idsPrestamoTerminar, string usuarioTerminado)
        {
            return repositorioPrestamo.terminarPrestamos(idsPrestamoTerminar, usuarioTerminado);
        }
    }
}
