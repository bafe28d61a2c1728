/*
 * Records and reverses payments for business elements, keeping vouchers, returns, the daily cash
 * withdrawal and the audit log in step with them. pagar first marks any vale or devolución named
 * by a payment as paid, then saves the payments through RepositorioPago with the inherited
 * connection mode. desPago and desPagoConsolidado reverse cash: they total the EFECTIVO payments,
 * post a negative adjustment to the daily withdrawal through RetiroModelo and write an audit
 * entry. When asked, they also delete the payments, in some cases in the remote database too. The
 * current user and branch are read from UsuarioLoginCache throughout.
 */
using Common.Entities;
using Common.Enums;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Domain.Models
{
    public class PagoModelo: ModoConexion
    {
        //consumiendo repositorio de datos
        private IRepositorioPago repositorioPago;
        

        public PagoModelo()
        {
            repositorioPago = new RepositorioPago();
        }

        /// <summary>
        /// Each referenced voucher or return is marked paid before the payments themselves are
        /// stored, and the return value is only the repository's result for saving the payments.
        /// When esFrentePagado is true the loop is skipped and only the payments are saved. A vale
        /// or devolución that is not found is skipped silently, and these status updates are
        /// written independently of the final save.
        /// </summary>
        public bool pagar(IEnumerable<Pago> pagos,bool esFrentePagado = false)
        {            
            ValeModelo valeModelo = new ValeModelo();
            DevolucionModelo devolucionModelo = new DevolucionModelo();
            if (!esFrentePagado)
            {
                foreach (var pago in pagos)
                {
                    // Payments with form id 9 are matched to a Vale by their reference. The
                    // voucher is stamped Pagado, with a "PAGO DE" comment naming the payment's
                    // consecutivo, the current branch and a modification movement, then saved.
                    if (pago.formaPago.idFormaPago == 9)
                    {
                        Vale vale = valeModelo.buscarPorReferencia(pago.referencia);
                        if (vale != null)
                        {
                            vale.fechaModificacion = DateTime.Now;
                            vale.estatus = EstatusMovimientoFinanciero.Pagado;
                            vale.comentarioEstatus = string.Format("PAGO DE {0}", pago.consecutivoString);
                            vale.sucursalEstatus = Common.Cache.UsuarioLoginCache.sucursalActual;
                            // The movement's description ends up as "Modificación de Vale: PAGO DE
                            // …" because movimientoSucursalInicializar adds its own prefix.
                            vale.movimientoSucursal = movimientoSucursalInicializar(vale.idVale, vale.CODIGO_MODELO, "Vale: " + vale.comentarioEstatus);

                            valeModelo.guardar(vale);
                        }

                    }
                    else if (pago.formaPago.idFormaPago == 11)
                    {
                        // Form id 11 expects a dash-separated reference whose second and third
                        // parts are numbers: " D-12-345 " trims and splits into ["D","12","345"],
                        // giving consecutivo 12 and folio 345. A reference with fewer than three
                        // parts throws IndexOutOfRangeException, and non-numeric parts throw
                        // FormatException; either aborts pagar before the payments are saved.
                        string[] split = pago.referencia.Trim().Split('-');
                        DevolucionDTO devolucionDTO = new DevolucionDTO() { consecutivo = int.Parse(split[1]), folio = int.Parse(split[2]) };
                        Devolucion devolucion = devolucionModelo.buscar(devolucionDTO);
                        if (devolucion != null)
                        {
                            devolucion.fechaModificacion = DateTime.Now;
                            devolucion.estatusFinanciero = EstatusMovimientoFinanciero.Pagado;
                            devolucion.comentariosEstatus = string.Format("PAGO DE {0}", pago.consecutivoString);
                            devolucion.fechaModificacion = DateTime.Now;
                            devolucion.usuarioModificacion = Common.Cache.UsuarioLoginCache.username;
                            // Only the financial status of the return is changed here, through
                            // cambiarEstatusFinanciero.
                            devolucionModelo.cambiarEstatusFinanciero(devolucion);
                        }
                    }
                }                    
            }
                
                
            
            // Runs whether or not any vale or devolución was updated above.
            return repositorioPago.pagar(pagos,tipoConexion);
        }
        
        /// <summary>
        /// Builds an internal Modificacion movement for the given entity. It is stamped with the
        /// current user as both creator and modifier, the current time, and the current branch as
        /// origin. codigoModelo must hold an integer, otherwise int.Parse throws FormatException.
        /// </summary>
        private MovimientoSucursal movimientoSucursalInicializar(long idEntidad,string codigoModelo, string descripcion)
        {
            MovimientoSucursal movimiento = new MovimientoSucursal();
            movimiento.modoMovimiento = ModoMovimiento.Modificacion;
            movimiento.fechaModificacion = DateTime.Now;
            movimiento.usuarioModificacion = Common.Cache.UsuarioLoginCache.username;
            movimiento.usuarioCreacion = Common.Cache.UsuarioLoginCache.username;
            movimiento.fechaCreacion = DateTime.Now;
            movimiento.descripcion = "Modificación de " + descripcion;
            movimiento.codigoModelo = int.Parse(codigoModelo);
            movimiento.idEntidad = idEntidad;
            movimiento.idSucursalOrigen = Common.Cache.UsuarioLoginCache.sucursalActual.idSucursal;
            movimiento.tipoMovimiento = TipoMovimiento.Interno;
            
            return movimiento;
        }


        /// <summary>
        /// Returns payments as a DataTable; the despago methods read its idFormaPago, monto and
        /// usuarioReportar columns, and desPagoConsolidado passes a consolidated id here.
        /// </summary>
        public DataTable pagosElemento(long idElemento)
        { 
            return repositorioPago.pagosElemento(idElemento, this.tipoConexion);
        }

        public long pagoConsolidado(List<PagoConsolidado> elementosPagar)
        {
            return repositorioPago.pagoConsolidado(elementosPagar, this.tipoConexion);
        }
        public DataTable buscarPagoConsolidado(long idElemento)
        {
            return repositorioPago.buscarPagoConsolidado(idElemento, this.tipoConexion);
        }

        /// <summary>
        /// Reverses the cash side of the consolidated payments returned for idElemento. Each row is
        /// skipped unless its idElemento column equals idElemento. Every remaining row is handled
        /// like desPago, except that its payments are looked up by idPagoConsolidado and deletion
        /// goes through eliminarPagoConsolidado. A null or empty table does nothing.
        /// </summary>
        public void desPagoConsolidado(CancelacionDTO autorizacion, long idElemento, double totalElemento, Elemento elemento, int consecutivo, DateTime fechaElemento, bool eliminarPagos = false)
        { 
            DataTable pagosConsolidado = buscarPagoConsolidado(idElemento);
            if (pagosConsolidado != null && pagosConsolidado.Rows.Count > 0)
            {
                foreach (DataRow row in pagosConsolidado.Rows)
                {
                    // Parsed before the idElemento check, so a non-numeric idPagoConsolidado
                    // throws even on a row that would be skipped.
                    long idPagoConsolidado = long.Parse(Convert.ToString(row["idPagoConsolidado"]));
                    if (long.Parse(Convert.ToString(row["idElemento"])) != idElemento)
                        continue;
                    double monto = 0;
                    double montoAjuste = 0;
                    // Starts as the current user and is replaced by the usuarioReportar of each
                    // cash payment read, so with several cash rows the last one wins.
                    string usuarioReportar = Common.Cache.UsuarioLoginCache.username;
                    DataTable pagos = pagosElemento(idPagoConsolidado);
                    foreach (DataRow pago in pagos.Rows)
                    {
                        // Only EFECTIVO payments count toward the amount taken back out of the
                        // daily withdrawal.
                        if (int.Parse(Convert.ToString(pago["idFormaPago"])) == (int)ECatalogoFormaPago.EFECTIVO) {
                            monto += double.Parse(Convert.ToString(pago["monto"]));
                            usuarioReportar = Convert.ToString(pago["usuarioReportar"]);
                        }                             

                    }

                    // With no cash and no deletion requested there is nothing to reverse for this
                    // row; with eliminarPagos the row still goes on to deletion at zero cash.
                    if (monto == 0 && !eliminarPagos)
                        continue;

                    montoAjuste = monto;

                    // The reversal is capped at the element's total: cash payments of 150 against
                    // a total of 100 give montoAjuste 100.
                    if (monto > totalElemento)
                        montoAjuste = totalElemento;

                    RetiroDiario retiroDiario = new RetiroDiario();
                    // Packs the current two-digit year, month and day into a six-digit integer
                    // identifying the day's withdrawal record.
                    retiroDiario.identificador = int.Parse(DateTime.Now.ToString("yyMMdd"));
                    retiroDiario.sucursal = new Sucursal() { idSucursal = Common.Cache.UsuarioLoginCache.sucursalActual.idSucursal };
                    monto = montoAjuste;
                    // A zero or negative cash sum posts no withdrawal and no audit entry, though
                    // deletion below may still run.
                    if (monto > 0)
                    {
                        // Continuing the example, montoAumentar is -100, and montoActual is 100,
                        // or -100 when the payments are being deleted.
                        retiroDiario.montoAumentar = monto * -1;
                        retiroDiario.montoActual = eliminarPagos ? monto * -1 : monto;
                        retiroDiario.usuarioCreacion = Common.Cache.UsuarioLoginCache.username.ToUpper();
                        retiroDiario.fechaCreacion = DateTime.Now;
                        retiroDiario.usuarioModificacion = Common.Cache.UsuarioLoginCache.username.ToUpper();
                        retiroDiario.fechaModificacion = DateTime.Now;
                        retiroDiario.usuarioReportar = usuarioReportar;
                        retiroDiario.descripcion = string.Format("Despago de {0}, Consecutivo:{1} Fecha Creación:{2}",
                                            elemento, consecutivo, fechaElemento.ToShortDateString());
                        // The audit entry is written only when guardarRetiroDiario returns a
                        // record; it shows the reversed amount negated and formatted with N2.
                        retiroDiario = new RetiroModelo().guardarRetiroDiario(retiroDiario);
                        if (retiroDiario != null)
                        {
                            new AuditoriaModelo().guardar(
                                            autorizacion,
                                            string.Format("Despago de {0}, Consecutivo:{1} Fecha Creación:{2}, Monto:{3}, usuarioReportar:{4}.",
                                            elemento, consecutivo, fechaElemento.ToShortDateString(),(monto * -1).ToString("N2"), usuarioReportar),
                                            "");
                        }
                    }

                    // Deletion is audited with totalElemento, not with the cash amount reversed
                    // above.
                    if (eliminarPagos)
                    {
                        this.repositorioPago.eliminarPagoConsolidado(idElemento, elemento, consecutivo, Common.Cache.UsuarioLoginCache.sucursalActual.idSucursal, idPagoConsolidado, totalElemento, this.tipoConexion);
                        new AuditoriaModelo().guardar(
                                        autorizacion,
                                        string.Format("Eliminación de Pago CONSOLIDADO de {0}, Consecutivo:{1} Fecha Creación:{2}, Monto:{3}.",
                                        elemento, consecutivo, fechaElemento.ToShortDateString(), totalElemento.ToString("N2")),
                                        "");
                    }
                }
                
            }
        }
        /// <summary>
        /// Reverses the payments of a single element with the same cash sum, cap and zero rules as
        /// desPagoConsolidado, except that a zero sum returns early instead of skipping a row. A
        /// null or empty payment table makes the call do nothing.
        /// </summary>
        public void desPago(CancelacionDTO autorizacion, long idElemento, 
                                double totalElemento, Elemento elemento,
                                int consecutivo, DateTime fechaElemento, 
                                bool eliminarPagos = false)
        {
            DataTable pagos = pagosElemento(idElemento);
            if (pagos != null && pagos.Rows.Count > 0)
            {
                double monto = 0;
                double montoAjuste = 0;
                string usuarioReportar = Common.Cache.UsuarioLoginCache.username;
                foreach (DataRow pago in pagos.Rows)
                {
                    if (int.Parse(Convert.ToString(pago["idFormaPago"])) == (int)ECatalogoFormaPago.EFECTIVO) {
                        monto += double.Parse(Convert.ToString(pago["monto"]));
                        usuarioReportar = Convert.ToString(pago["usuarioReportar"]);
                    }
                        
                }

                if (monto == 0 && !eliminarPagos)
                    return;

                montoAjuste = monto;

                if (monto > totalElemento)
                    montoAjuste = totalElemento;

                RetiroDiario retiroDiario = new RetiroDiario();
                retiroDiario.identificador = int.Parse(DateTime.Now.ToString("yyMMdd"));
                retiroDiario.sucursal = new Sucursal() { idSucursal = Common.Cache.UsuarioLoginCache.sucursalActual.idSucursal };
                monto = montoAjuste;
                if (monto > 0)
                {
                    retiroDiario.montoAumentar = monto * -1;
                    retiroDiario.montoActual = eliminarPagos ? monto * -1 : monto;
                    retiroDiario.usuarioCreacion = Common.Cache.UsuarioLoginCache.username.ToUpper();
                    retiroDiario.fechaCreacion = DateTime.Now;
                    retiroDiario.usuarioModificacion = Common.Cache.UsuarioLoginCache.username.ToUpper();
                    retiroDiario.fechaModificacion = DateTime.Now;
                    retiroDiario.usuarioReportar = usuarioReportar;
                    retiroDiario.descripcion= string.Format("Despago de {0}, Consecutivo:{1} Fecha Creación:{2}", 
                                        elemento,consecutivo,fechaElemento.ToShortDateString());
                    retiroDiario = new RetiroModelo().guardarRetiroDiario(retiroDiario);
                    if (retiroDiario != null)
                    {
                        new AuditoriaModelo().guardar(
                                        autorizacion, 
                                        string.Format("Despago de {0}, Consecutivo:{1} Fecha Creación:{2}, Monto:{3}, usuarioReportar:{4}.",
                                        elemento, consecutivo, fechaElemento.ToShortDateString(),(monto * -1).ToString("N2"), usuarioReportar), 
                                        "");
                    }
                }
                    
                if (eliminarPagos)
                {
                    // Payments are first deleted through this instance's own connection mode; the
                    // remote deletions below are extra steps for particular element types.
                    repositorioPago.eliminarPago(idElemento, elemento, consecutivo, Common.Cache.UsuarioLoginCache.sucursalActual.idSucursal, this.tipoConexion);
                    // For an envío, the remote database is searched for linked envíos to decide
                    // whether the sale envío must also be reset.
                    if (elemento == Common.ValueObjects.Elemento.Envio)
                    {
                        bool exists = false;
                        bool existsVenta = false;
                        bool existsDevolucion = false;
                        long idEnvioVenta = 0;
                        long idEnvioDevolucion = 0;                        
                        long idEnvioVentaOrigen = 0;
                        long idEnvioVentaDestino = 0;

                        (exists, existsDevolucion, existsVenta, idEnvioDevolucion, idEnvioVenta, idEnvioVentaOrigen, idEnvioVentaDestino) 
                            = validarEnvioExistente(idElemento, consecutivo, Common.Cache.UsuarioLoginCache.sucursalActual.idSucursal);



                        // The remote payment is deleted and the sale envío reset only when a sale
                        // envío exists and its idSucursalPago, returned as idEnvioVentaDestino, is
                        // the branch logged in now.
                        if (existsVenta && Common.Cache.UsuarioLoginCache.sucursalActual.idSucursal == idEnvioVentaDestino)
                        {
                            repositorioPago.eliminarPago(idElemento, elemento, consecutivo, Common.Cache.UsuarioLoginCache.sucursalActual.idSucursal, TipoConexion.BaseDatosRemota);

                            EnvioModelo envioModelo = new EnvioModelo();
                            // The sale envío is set back to PorFacturar with an empty payment user
                            // and DateTime.MinValue as payment date.
                            envioModelo.cambiarEstatusPago(new Envio() { idEnvio = idEnvioVenta, usuarioPago = "", fechaPago = DateTime.MinValue, estatus = Common.ValueObjects.FlujoPedido.PorFacturar, tipo = TipoEnvio.Venta });
                        }
                    }

                    // For remisiones and supplier orders, the payment is always deleted in the
                    // remote database as well, with no lookup first.
                    if (elemento == Common.ValueObjects.Elemento.Remision || elemento == Common.ValueObjects.Elemento.PedidoProveedor)
                    {
                        this.repositorioPago.eliminarPago(idElemento, elemento, consecutivo, Common.Cache.UsuarioLoginCache.sucursalActual.idSucursal, TipoConexion.BaseDatosRemota);
                    }

                    // As in the consolidated case, the deletion audit shows totalElemento.
                    new AuditoriaModelo().guardar(
                                    autorizacion,
                                    string.Format("Eliminación de Pago de {0}, Consecutivo:{1} Fecha Creación:{2}, Monto:{3}.",
                                    elemento, consecutivo, fechaElemento.ToShortDateString(), totalElemento.ToString("N2")),
                                    "");
                }                    
            }
        }       
        
        /// <summary>
        /// Looks up, in the remote database, the envíos whose idRemision is idElemento with the
        /// given consecutivo and origin branch, and reports whether any exist. For the first sale
        /// envío it returns its id and its idSucursalPago as idEnvioVentaDestino. For the first
        /// return envío it returns its id and its idSucursalPago as idEnvioVentaOrigen. Flags stay
        /// false and ids 0 when no such envío is found, and a non-numeric idSucursalPago makes
        /// long.Parse throw.
        /// </summary>
        private (bool exists, bool existsDevolucion, bool existsVenta, long idEnvioDevolucion, long idEnvioVenta, long idEnvioVentaOrigen, long idEnvioVentaDestino) validarEnvioExistente(long idElemento,int consecutivoElemento, long idSucursalOrigen)
        {
            bool exists = false;
            bool existsVenta = false;
            bool existsDevolucion = false;
            long idEnvioVenta = 0;
            long idEnvioDevolucion = 0;
            long idEnvioVentaOrigen = 0;
            long idEnvioVentaDestino = 0;
            EnvioDTO envioDTO = new EnvioDTO() { idRemision = idElemento, consecutivo = consecutivoElemento, idSucursalOrigen = idSucursalOrigen };
            InformacionEnvioDTO informacionEnvioDTO = new InformacionEnvioDTO() { existe = false, estatus = Common.ValueObjects.FlujoPedido.Todos };
            // A separate EnvioModelo built with BaseDatosRemota runs this query, so it does not
            // follow this instance's tipoConexion.
            var envios = new EnvioModelo(Common.ValueObjects.TipoConexion.BaseDatosRemota).buscarEnvioExistente(envioDTO);
            if (envios.Count() > 0)
                exists = true;

            informacionEnvioDTO = envios.Where(x => x.tipo == Common.ValueObjects.TipoEnvio.Venta).FirstOrDefault();
            if (informacionEnvioDTO != null)
            {
                existsVenta = true;
                idEnvioVenta = informacionEnvioDTO.idEnvio;
                idEnvioVentaDestino = long.Parse(informacionEnvioDTO.idSucursalPago);
            }

            informacionEnvioDTO = envios.Where(x => x.tipo == Common.ValueObjects.TipoEnvio.Devolucion).FirstOrDefault();
            if (informacionEnvioDTO != null)
            {
                existsDevolucion = true;
                idEnvioDevolucion = informacionEnvioDTO.idEnvio;
                idEnvioVentaOrigen = long.Parse(informacionEnvioDTO.idSucursalPago);
            }
                

            return (exists, existsDevolucion, existsVenta, idEnvioDevolucion, idEnvioVenta, idEnvioVentaOrigen, idEnvioVentaDestino);
        }
        public bool elementoPagado(long idElemento, Elemento elemento, int consecutivoElemento)
        {
            return this.repositorioPago.elementoPagado(idElemento, elemento, consecutivoElemento,this.tipoConexion);
        }

        /// <summary>
        /// Stores a Despago and returns the repository's int result; the overload below loads one
        /// by id.
        /// </summary>
        public int despago(Despago despago)
        {
            return this.repositorioPago.despago(despago, this.tipoConexion);
        }

        public Despago despago(long idDespago)
        {
            return this.repositorioPago.despago(idDespago, this.tipoConexion);
        }

        /// <summary>
        /// This method and the two after it pass no connection mode to the repository, unlike the
        /// rest of this class.
        /// </summary>
        public DataTable usuariosAjusteRetiro(DateTime fechaRetiro)
        {
            return repositorioPago.usuariosAjusteRetiro(fechaRetiro);
        }

        public double montoDisponibleRetiro(DateTime fechaRetiro, string usuarioCreacion)
        {
            return repositorioPago.montoDisponibleRetiro(fechaRetiro, usuarioCreacion);
        }

        public double ajustarMontoDisponibleRetiro(DateTime fechaRetiro, string usuarioCreacion,double montoAjuste)
        {
            return repositorioPago.ajustarMontoDisponibleRetiro(fechaRetiro, usuarioCreacion, montoAjuste);
        }
    }
}
