/*
 * Saves credits and their credit movements, applies payments made against listed credits, and
 * writes a branch-movement record (MovimientoSucursal) for each saved change. In guardar the
 * credit is added or updated first, because the later steps need its id. Its movements are then
 * saved, and when creditosProcesar has entries the abono is processed and the payments are made.
 * Settled remisiones follow, and a cash withdrawal entry is added last. Every repository call
 * passes the tipoConexion inherited from ModoConexion. The guardaMigradoDescargado overloads write
 * records handed in from elsewhere and pick LOCAL or MIGRADO storage from the estatus of their
 * movimientoSucursal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using Common.Enums;
using System.Windows.Forms;

namespace Domain.Models
{
    public class CreditoModelo: ModoConexion
    {
        /// <summary>
        /// Every call on this repository passes the inherited tipoConexion, so the connection mode
        /// set on the instance decides where credits and movements are read and written.
        /// </summary>
        IRepositorioCredito repositorioCredito;

        public CreditoModelo()
        {
            repositorioCredito = new RepositorioCredito();
        }
        /// <summary>
        /// Guarda o modifica un crédito y procesa sus movimientos y pagos
        /// </summary>
        /// <param name="credito"></param>
        public long guardar(Credito credito)
        {
            // Stays AGREGAR for new credits (idCredito 0) and becomes MODIFICAR otherwise; it
            // labels the branch record saved later.
            var tipoMovimiento = Common.ValueObjects.TipoMovimiento.AGREGAR;

            if (credito.idCredito == 0)
            {
                credito.idCredito = repositorioCredito.entityAdd(credito, tipoConexion);
            }
            else
            {
                tipoMovimiento = Common.ValueObjects.TipoMovimiento.MODIFICAR;
                // The update's return value replaces idCredito, so the steps below run only when
                // it is positive.
                credito.idCredito = repositorioCredito.entityUpdate(credito, tipoConexion);
            }

            if (credito.idCredito > 0)
            {
                // Runs after the id is known, because procesarMovimientos stamps each movement
                // with credito.idCredito.
                procesarMovimientos(credito);

                /**pagar */
                if (credito.creditosProcesar != null && credito.creditosProcesar.Count() > 0)
                {
                    PagoModelo pagoModelo = new PagoModelo();

                    // The abono is processed in the repository before the payments are recorded
                    // through PagoModelo.
                    procesarAbonoCredito(credito);

                    var pagado = pagoModelo.pagar(credito.pagos, false);
                    // Remisiones are settled only when PagoModelo.pagar reports success.
                    if (pagado)
                        pagarElementos(credito.pagos);
                }

                // The record built here is stored on the credit and saved with the credit's
                // CODIGO_MODELO. Its description reads "Registro de Crédito" or "Modificación de
                // Crédito".
                credito.movimientoSucursal = movimientoSucursalInicializarCredito(credito.idCredito, credito.CODIGO_MODELO, "Crédito", tipoMovimiento);
                new MovimientoSucursalModelo().guardar(credito.movimientoSucursal);

                // Runs after the credit's own branch record, adding one more record per processed
                // credit id.
                guardarMovimientosCredito(credito);
            }

            return credito.idCredito;
        }

        private void guardarMovimientosCredito(Credito credito)
        {
            // Each id in creditosProcesar gets its own record with the fixed model code "86".
            // Because such ids are normally positive, movimientoSucursalInicializar marks these as
            // MODIFICAR.
            if (credito.creditosProcesar != null && credito.creditosProcesar.Count() > 0)
            {
                foreach (var idCredito in credito.creditosProcesar)
                    new MovimientoSucursalModelo().guardar(movimientoSucursalInicializar(idCredito, "86", "Movimiento de Credito [procesado] "));
            }
        }

        /// <summary>
        /// Builds a LOCAL branch record stamped with the logged-in user, the current branch and the
        /// current time. int.Parse throws FormatException when codigoModelo is not numeric.
        /// </summary>
        private MovimientoSucursal movimientoSucursalInicializarCredito(long idEntidad, string codigoModelo, string descripcion, TipoMovimiento tipoMovimiento)
        {
            var movimientoSucursal = new MovimientoSucursal();
            movimientoSucursal.modoMovimiento = ModoMovimiento.LOCAL;
            movimientoSucursal.fechaModificacion = DateTime.Now;
            movimientoSucursal.usuarioModificacion = UsuarioLoginCache.username;
            movimientoSucursal.usuarioCreacion = UsuarioLoginCache.username;
            movimientoSucursal.fechaCreacion = DateTime.Now;
            movimientoSucursal.descripcion = "Registro de " + descripcion;
            movimientoSucursal.codigoModelo = int.Parse(codigoModelo);
            movimientoSucursal.idEntidad = idEntidad;
            movimientoSucursal.idSucursalOrigen = UsuarioLoginCache.sucursalActual.idSucursal;
            movimientoSucursal.tipoMovimiento = tipoMovimiento;

            // Only MODIFICAR changes the description prefix; every other type keeps "Registro de".
            if (tipoMovimiento == TipoMovimiento.MODIFICAR)
                movimientoSucursal.descripcion = "Modificación de " + descripcion;
            return movimientoSucursal;
        }

        /// <summary>
        /// Each payment's idElemento is settled as a LIQUIDADA remisión. The results are OR-ed, so
        /// one successful settlement is enough to trigger the withdrawal entry.
        /// </summary>
        void pagarElementos(List<Pago> pagos)
        {
            var pagado = false;
            foreach (var pago in pagos)
            {
                // The call sits on the right of |=, so it runs for every payment even after an
                // earlier one succeeded.
                pagado |= new RemisionModelo().pagar(pago.idElemento, UsuarioLoginCache.username, UsuarioLoginCache.sucursalActual.idSucursal, EstatusVentas.LIQUIDADA, Elemento.REMISION, TipoElemento.COTIZACION, true);
            }
            if (pagado)
                procesarRetiro(pagos);
        }

        void procesarRetiro(List<Pago> pagos)
        {
            var retiroModelo = new RetiroModelo();
            var retiroDiario = new RetiroDiario();
            // The identifier is the two-digit year, month and day joined into one six-digit
            // number, so all withdrawals of the same day share it.
            retiroDiario.identificador = int.Parse(DateTime.Now.ToString("yyMMdd"));
            retiroDiario.sucursal = new Sucursal { idSucursal = UsuarioLoginCache.sucursalActual.idSucursal };
            // Only payments whose form of payment is EFECTIVO count. For example, 100 in cash plus
            // 50 by another form gives montoRetiro = 100.
            double montoRetiro = pagos.Where(pago => pago.formaPago.idFormaPago == (long)ECatalogoFormaPago.EFECTIVO).Sum(pago => pago.monto);

            // When no cash was received, nothing is saved.
            if (montoRetiro > 0.0d)
            {
                retiroDiario.montoAumentar = montoRetiro;
                // Both the amount to increase and the current amount are set to the same cash
                // total.
                retiroDiario.montoActual = montoRetiro;
                retiroDiario.usuarioCreacion = UsuarioLoginCache.username.ToUpper();
                retiroDiario.fechaCreacion = DateTime.Now;
                retiroDiario.usuarioModificacion = UsuarioLoginCache.username.ToUpper();
                retiroDiario.fechaModificacion = DateTime.Now;
                retiroDiario.usuarioReportar = UsuarioLoginCache.username;
                retiroDiario.descripcion = "Pago de creditos";
                retiroDiario = retiroModelo.guardarRetiroDiario(retiroDiario);
            }
        }


        private long procesarMovimientos(Credito credito)
        {
            long registros = 0;
            if (credito.movimientos != null)
            {
                foreach (var movimientoCredito in credito.movimientos)
                {
                    // New movements (id 0) are always saved. An existing movement is saved again
                    // only when it carries a referencia.
                    if (!(movimientoCredito.idMovimientoCredito > 0 && movimientoCredito.referencia == null))
                    {
                        movimientoCredito.idCredito = credito.idCredito;
                        guardarMovimiento(movimientoCredito);
                    }
                }
            }
            return registros;
        }

        /// <summary>
        /// Passes the query straight to the repository. By default no start date or credit id is
        /// given and porIdCredito is false.
        /// </summary>
        public Credito buscarSaldoCliente(long idCliente, DateTime fechaInicio = default(DateTime),long idCredito=0, bool porIdCredito=false)
        {
            return repositorioCredito.buscarSaldoCliente(idCliente,fechaInicio,idCredito, porIdCredito, tipoConexion);
        }

        public long guardarMovimiento(MovimientosCredito movimientosCredito)
        {
            long idMovimientosCredito = 0;
            // The type is decided before saving, from whether the movement had an id, so a new
            // movement is labelled AGREGAR even though the save assigns it an id.
            var tipoMovimiento = movimientosCredito.idMovimientoCredito == 0 ? Common.ValueObjects.TipoMovimiento.AGREGAR : Common.ValueObjects.TipoMovimiento.MODIFICAR;
            idMovimientosCredito = repositorioCredito.guardarMovimiento(movimientosCredito, tipoConexion);
            // A branch record is written only for a positive returned id, and that id becomes the
            // record's idEntidad. The folio is appended to the description.
            if (idMovimientosCredito > 0)
            {
                movimientosCredito.movimientoSucursal = movimientoSucursalInicializarCredito(idMovimientosCredito, movimientosCredito.CODIGO_MODELO, "Movimiento de Credito " + movimientosCredito.folio.ToString(), tipoMovimiento);
                new MovimientoSucursalModelo().guardar(movimientosCredito.movimientoSucursal);
            }
            return idMovimientosCredito;
        }

        /// <summary>
        /// Unlike movimientoSucursalInicializarCredito, this builder derives the type from the id.
        /// A positive idEntidad gives MODIFICAR with a "Modificación de" prefix; otherwise
        /// tipoMovimiento is left unset.
        /// </summary>
        private MovimientoSucursal movimientoSucursalInicializar(long idEntidad, string codigoModelo, string descripcion)
        {
            var movimientoSucursal = new MovimientoSucursal();
            movimientoSucursal.modoMovimiento = ModoMovimiento.LOCAL;
            movimientoSucursal.fechaModificacion = DateTime.Now;
            movimientoSucursal.usuarioModificacion = UsuarioLoginCache.username;
            movimientoSucursal.usuarioCreacion = UsuarioLoginCache.username;
            movimientoSucursal.fechaCreacion = DateTime.Now;
            movimientoSucursal.descripcion = "Registro de " + descripcion;
            movimientoSucursal.codigoModelo = int.Parse(codigoModelo);
            movimientoSucursal.idEntidad = idEntidad;
            movimientoSucursal.idSucursalOrigen = UsuarioLoginCache.sucursalActual.idSucursal;
            if (idEntidad > 0)
            {
                movimientoSucursal.tipoMovimiento = Common.ValueObjects.TipoMovimiento.MODIFICAR;
                movimientoSucursal.descripcion = "Modificación de " + descripcion;
            }
            return movimientoSucursal;
        }
        public long procesarAbonoCredito(Credito credito)
        {
            return repositorioCredito.procesarAbonoCredito(credito, tipoConexion);
        }
        /// <summary>
        /// The client's current credit is looked up first. The incoming credit is added when the
        /// type is AGREGAR or the client has no credit (null or id 0), and updated otherwise.
        /// </summary>
        public void guardaMigradoDescargado(Credito credito, TipoMovimiento tipoMovimiento)
        {
            // Without a cliente the credit itself is not written, but its branch record below is
            // still saved.
            if (credito.cliente != null)
            {
                Credito creditoCliente = buscarSaldoCliente(credito.cliente.idCliente, DateTime.MinValue, 0);
                if (tipoMovimiento.Equals(TipoMovimiento.AGREGAR) || creditoCliente == null || (creditoCliente != null && creditoCliente.idCredito == 0))
                {
                    repositorioCredito.entityAdd(credito, tipoConexion);
                }
                else
                {
                    repositorioCredito.entityUpdate(credito, tipoConexion);
                }
            }

            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            // A record still pending synchronization (ESTATUS_POR_SINCRONIZAR) is saved through
            // the LOCAL connection; any other status goes through MIGRADO.
            movimientoSucursalModelo.tipoConexion = (credito.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR) ? Common.ValueObjects.TipoConexion.LOCAL : Common.ValueObjects.TipoConexion.MIGRADO;
            movimientoSucursalModelo.guardar(credito.movimientoSucursal);
        }

        public MovimientosCredito obtenerMovimientoCreditoPorId(long idMovimientoCredito)
        {
            return repositorioCredito.obtenerMovimientoCreditoPorId(idMovimientoCredito, tipoConexion);
        }
        /// <summary>
        /// Adds the movement when the type is AGREGAR or no movement with that id exists, and
        /// updates it only for MODIFICAR. Other types write nothing, yet the branch record is still
        /// saved.
        /// </summary>
        public void guardaMigradoDescargado(MovimientosCredito movimientoCredito, TipoMovimiento tipoMovimiento)
        {
            var movimientoCreditoValidar = obtenerMovimientoCreditoPorId(movimientoCredito.idMovimientoCredito);
            if (tipoMovimiento.Equals(TipoMovimiento.AGREGAR) || movimientoCreditoValidar==null)
            {
                repositorioCredito.guardarMovimiento(movimientoCredito, tipoConexion);
            }
            else if(tipoMovimiento == TipoMovimiento.MODIFICAR)
            {
                actualizarMovimiento(movimientoCredito);
            }

            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            movimientoSucursalModelo.tipoConexion = (movimientoCredito.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR) ? Common.ValueObjects.TipoConexion.LOCAL : Common.ValueObjects.TipoConexion.MIGRADO;
            movimientoSucursalModelo.guardar(movimientoCredito.movimientoSucursal);
        }

        public long actualizarMovimiento(MovimientosCredito movimientosCredito)
        {
            return repositorioCredito.actualizarMovimiento(movimientosCredito, tipoConexion);
        }
    }
}
