/*
 * Coordinates product returns: saving or cancelling a return goes to the repository first, and
 * only when that yields a DTO (and, for cancel, an active status) does it record warehouse
 * movements and then adjust the branch's daily cash withdrawal. The withdrawal adjustment finds
 * the cash paid on the returned document, either directly or through a consolidated payment, and
 * signs the return amount by the return's status. Lookups and the financial-status change pass
 * straight to the repository. Failures in save and cancel are shown to the user as an alert and
 * not rethrown.
 */
using Common.Cache;
using Common.Entities;
using Common.Enums;
using Common.Objetos;
using Common.Utils;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Domain.Models
{
    public class DevolucionModelo : ModoConexion
    {
        /// <summary>
        /// Created in the constructor and shared by every method; every repository call here passes
        /// the inherited tipoConexion.
        /// </summary>
        IRepositorioDevolucion repositorioDevolucion;
        /// <summary>
        /// Constructor
        /// </summary>
        public DevolucionModelo()
        {
            repositorioDevolucion = new RepositorioDevolucion();
        }

        ///<summary>
        ///Guarda un registro en la Base de datos
        ///</summary>
        public DevolucionDTO guardar(Devolucion devolucion)
        {
            // Stays null if the repository call throws, so the caller then receives null. If a
            // later step throws, the already saved DTO is still returned after the alert.
            DevolucionDTO devolucionDTO = null;
            try
            {
                devolucionDTO = repositorioDevolucion.guardar(devolucion, tipoConexion);
                // Stock and cash adjustments run only once the repository has returned a DTO.
                // Warehouse movements are recorded before the withdrawal adjustment.
                if (devolucionDTO != null)
                {
                    //Guardar en el almacen
                    AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                    ajustesAlmacenModelo.guardarMovimientosDevolucion(devolucion);
                    //Ajustar en el retiro clave:20171222 voutch:128889
                    procesarMontoRetiro(devolucion);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the save, the warehouse movements or the withdrawal adjustment
                // all end here; the message is shown and not rethrown.
                Mensajes.alert("Ocurrió un error al guardar la Devolución.\nERROR: " + ex.Message, "Devoluciones");
            }
            return devolucionDTO;
        }
        /// <summary>
        /// Metodo para aumentar el efectivo de los retiros
        /// </summary>
        private void procesarMontoRetiro(Devolucion devolucion)
        {
            /*Clave:20171031 Voutch: 125741*/
            PagoModelo pagoModelo = new PagoModelo();
            List<Pago> listaDePagos = new List<Pago>();
            // Payments registered directly against the returned document are tried first.
            DataTable dataTable = pagoModelo.pagosElemento(devolucion.idElemento);
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // With no direct payments, the document may belong to a consolidated payment. The
                // first column of its first row is read as that payment's id, and that payment's
                // rows are loaded instead. long.Parse throws on a non-numeric value, and the
                // exception reaches the caller's catch.
                dataTable = pagoModelo.buscarPagoConsolidado(devolucion.idElemento);
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    long idPago = long.Parse(dataTable.Rows[0][0].ToString());
                    if (idPago > 0)
                    {

                        dataTable = pagoModelo.pagosElemento(idPago);
                    }
                }
            }
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // Defaults to the logged-in user. Each cash row overwrites it, so the last cash
                // row in the table decides who is reported.
                string usuarioReportar = UsuarioLoginCache.username;
                foreach (DataRow row in dataTable.Rows)
                {
                    listaDePagos.Add(new Pago()
                    {
                        formaPago = new FormaPago() { idFormaPago = int.Parse(row["idFormaPago"].ToString()) },
                        monto = double.Parse(row["monto"].ToString()),
                    });
                    if (int.Parse(row["idFormaPago"].ToString()) == (int)ECatalogoFormaPago.EFECTIVO)
                    {
                        usuarioReportar = row["usuarioReportar"].ToString();
                    }
                }

                RetiroDiario retiroDiario = new RetiroDiario();
                // The withdrawal key is today's date as six digits (two-digit year, month, day),
                // parsed to an int.
                retiroDiario.identificador = int.Parse(DateTime.Now.ToString("yyMMdd"));
                retiroDiario.sucursal = new Sucursal() { idSucursal = UsuarioLoginCache.sucursalActual.idSucursal };
                // Only cash payments count. A document paid entirely by other methods totals 0,
                // and no withdrawal adjustment is made.
                double montoEfectivo = listaDePagos.Where(pago => pago.formaPago.idFormaPago == (long)ECatalogoFormaPago.EFECTIVO).Sum(pago => pago.monto);
                if (montoEfectivo > 0)
                {
                    // The sign follows the return's status: a monto of 150 gives +150 when the
                    // status is Activo and -150 otherwise.
                    retiroDiario.montoAumentar = devolucion.monto * (devolucion.estatus == EstatusVentas.Activo ? 1 : -1);
                    retiroDiario.montoActual = montoEfectivo;
                    retiroDiario.usuarioCreacion = UsuarioLoginCache.username.ToUpper();
                    retiroDiario.fechaCreacion = DateTime.Now;
                    retiroDiario.usuarioModificacion = UsuarioLoginCache.username.ToUpper();
                    retiroDiario.fechaModificacion = DateTime.Now;
                    retiroDiario.usuarioReportar = usuarioReportar;
                    retiroDiario.descripcion = string.Format("Devolución {0} {1} {2}, consecutivoDevolucion:{3} {4}",
                        devolucion.elemento, devolucion.consecutivoElemento, devolucion.fechaElemento.ToShortDateString(),
                        devolucion.consecutivo, devolucion.fechaCreacion.ToShortDateString());
                    // The saved withdrawal replaces the local object; a null result skips the
                    // audit entry.
                    retiroDiario = new RetiroModelo().guardarRetiroDiario(retiroDiario);
                    if (retiroDiario != null)
                    {
                        //AUDITORIA
                        new AuditoriaModelo().guardar(null, string.Format("Ajuste de devolución para retiro {0}, Consecutivo:{1} Fecha Creación:{2}, Monto:{3}.",
                                devolucion.elemento,
                                devolucion.consecutivoElemento,
                                devolucion.fechaElemento.ToShortDateString(),
                                retiroDiario.montoAumentar.ToString("N2")), "");
                    }
                }
            }
            /*Fin de linea Clave:20171031 Voutch: 125741*/
        }

        ///<summary>
        ///Busca un registro en la Base de datos
        ///</summary>
        public Devolucion buscar(DevolucionDTO devolucionDTO)
        {
            return repositorioDevolucion.buscar(devolucionDTO, tipoConexion);
        }
        /// <summary>
        /// Me verifica si existe una devolucion para ese elemento
        /// </summary>
        public bool existeDevolucion(ElementoDevolucion elemento, long idElemento)
        {
            return repositorioDevolucion.existeDevolucion(elemento, idElemento, tipoConexion);
        }
        ///<summary>
        ///Busca la cantidad a la que ha sido devuelto un producto
        ///</summary>
        public DataTable cantidadDevueltaProducto(ElementoDevolucion elemento, long idElemento)
        {
            return repositorioDevolucion.cantidadDevueltaProducto(elemento, idElemento, tipoConexion);
        }
        /// <summary>
        /// Cancelar la devolución 
        /// </summary>
        public DevolucionDTO cancelar(Devolucion devolucion)
        {
            DevolucionDTO devolucionDTO = null;
            try
            {
                //Cancelar la devolución
                devolucionDTO = repositorioDevolucion.cancelar(devolucion, tipoConexion);
                // Unlike guardar, cancel triggers stock and cash adjustments only when the
                // returned DTO reports Activo status.
                if (devolucionDTO != null && devolucionDTO.estatus == EstatusVentas.Activo)
                {
                    //Guardar en el almacen los movimientos de las devoluciones
                    AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                    ajustesAlmacenModelo.guardarMovimientosDevolucion(devolucion);
                    //Ajustar en el retiro clave:20171222 voutch:128889
                    procesarMontoRetiro(devolucion);
                }
            }
            catch (Exception ex)
            {
                Mensajes.alert("Ocurrió un error al guardar la Devolución.\nERROR: " + ex.Message, "Devoluciones");
            }
            return devolucionDTO;
        }
        /// <summary>
        /// Passes straight through to the repository and returns its result unchanged.
        /// </summary>
        public long cambiarEstatusFinanciero(Devolucion devolucion)
        {
            return repositorioDevolucion.cambiarEstatusFinanciero(devolucion, tipoConexion);
        }
    }
}
