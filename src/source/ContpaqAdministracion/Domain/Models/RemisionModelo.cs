/*
 * Saves, generates, cancels, pays and re-enables remisiones; most other methods pass straight
 * through to the remisión repository on the inherited tipoConexion. After a GENERA save or a
 * generation outside INTERNET, and after a cancellation or re-enabling, the repository write is
 * followed by warehouse movements through AjustesAlmacenModelo and, for type 2 on LOCAL, a
 * client-credit movement. Generation also marks linked client incidences as processed and attaches
 * an invoice code. Credit movements carry the remisión total with a sign chosen by SUMA or RESTA.
 * Flow, trip, comment and assignment methods only delegate.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Common.Entities;
using Common.Objetos;
using DataAccess.Contracts;
using DataAccess.Repositories;
using Common.ValueObjects;
using Common.Catalogs;
using Common.Listados;
using Common.Cache;
using Common.Facturacion40;
using System.Text;

namespace Domain.Models
{
    public class RemisionModelo : ModoConexion
    {
        IRepositorioRemision repositorioRemision;
        /// <summary>
        /// Built together with the model and used only by obtenerBuscarClavePersonal, whose lookup
        /// always goes to LOCAL.
        /// </summary>
        EmpleadoModelo empleadoModelo = new EmpleadoModelo();

        public RemisionModelo()
        {
            repositorioRemision = new RepositorioRemision();
        }

        /// <summary>
        /// Sets the connection before any call is made; the parameterless constructor keeps the
        /// inherited default.
        /// </summary>
        public RemisionModelo(TipoConexion tipoConexion)
        {
            this.tipoConexion = tipoConexion;
            repositorioRemision = new RepositorioRemision();
        }

        /// <summary>
        /// Returns the repository's DTO or null. The follow-up steps run only when the DTO is
        /// non-null, the action is GENERA and the connection is not INTERNET.
        /// </summary>
        public RemisionDTO guardar(Remision remision)
        {
            RemisionDTO remisionDTO = repositorioRemision.guardar(remision, tipoConexion);

            if (remisionDTO != null && remision.accion == AccionesRemision.GENERA && tipoConexion != TipoConexion.INTERNET)
            {
                new AjustesAlmacenModelo().guardarMovimientosRemision(remisionDTO, remision.productosRemision);

                // For type id 2 on LOCAL, a credit movement is added. The consecutivo assigned by
                // the repository is copied onto the remisión first, so the movement's folio and
                // comment show it.
                if (this.tipoConexion == TipoConexion.LOCAL && remision.tipo.idTipo == 2)
                {
                    remision.consecutivo = remisionDTO.consecutivo;
                    registrarCredito(remision, TipoMovimientoFinanciero.SUMA, false);
                }

                procesarIncidencias(remision);
                // The generated invoice code is attached to the remisión passed in, not to the
                // returned DTO.
                remision.codigoFactura = guardarCodigoFactura(remision);
            }
            return remisionDTO;
        }

        /// <summary>
        /// Builds and stores a code of the form
        /// R&lt;branch&gt;-&lt;yyMM&gt;&lt;consecutivo&gt;-&lt;4 chars&gt;. For example, idSucursal
        /// 10010003 gives "0003" after Substring(4), and consecutivo 42 pads to "0000042".
        /// Characters 9 to 12 of a new GUID (its second group) add a random suffix, so the result
        /// is R0003-yyMM0000042-xxxx. Any exception, such as a branch id shorter than four digits,
        /// is swallowed, and the partially filled object is returned without being stored.
        /// </summary>
        private CodigoFactura guardarCodigoFactura(Remision remision)
        {
            CodigoFactura codigoFactura = new CodigoFactura();

            try
            {
                codigoFactura.elemento = TipoElemento.REMISION;
                codigoFactura.idElemento = remision.idRemision;
                // [Letra R][Clave de Almacén][Anio + Mes][consecutivo]
                StringBuilder sb = new StringBuilder();
                sb.Append("R");
                sb.Append(string.Format("{0}-", remision.sucursal.idSucursal.ToString().Substring(4)));
                sb.Append(DateTime.Now.ToString("yyMM"));
                sb.Append(remision.consecutivo.ToString("0000000"));
                sb.Append("-" + Guid.NewGuid().ToString().Substring(9, 4));
                codigoFactura.codigoFacturacion = sb.ToString();
                codigoFactura.idSucursal = remision.sucursal.idSucursal;
                codigoFactura.estatus = EstatusCfdi.POR_FACTURAR;
                // The stored result replaces the local object, so callers receive whatever
                // CFDIComprobanteModelo returns.
                codigoFactura = new CFDIComprobanteModelo().guardarCodigoFactura(codigoFactura);
            }
            catch (Exception) { }

            return codigoFactura;
        }

        /// <summary>
        /// Each product line with a positive idIncidenciaCliente marks that incidence PROCESADA
        /// through a new ClienteModelo, with one save per line; lines with 0 or less are skipped.
        /// The comment pads consecutivo to five digits, so 42 becomes "Procesada con la remisión
        /// 00042".
        /// </summary>
        private void procesarIncidencias(Remision remision)
        {
            foreach (ProductoRemision productoRemision in remision.productosRemision)
            {
                if (productoRemision.idIncidenciaCliente > 0)
                {
                    IncidenciaCliente incidenciaCliente = new IncidenciaCliente();
                    incidenciaCliente.idIncidenciaCliente = productoRemision.idIncidenciaCliente;
                    incidenciaCliente.estatus = EstatusIncidenciaCliente.PROCESADA;
                    incidenciaCliente.fechaModificacion = DateTime.Now;
                    incidenciaCliente.usuarioModificacion = UsuarioLoginCache.username;
                    incidenciaCliente.comentarioEstatus = string.Format("Procesada con la remisión {0:00000}", remision.consecutivo);

                    incidenciaCliente.sucursalEstatus = UsuarioLoginCache.sucursalActual;
                    // The movement description becomes "Modificación de Incidencia Cliente: "
                    // followed by that comment.
                    incidenciaCliente.movimientoSucursal = movimientoSucursalInicializar(incidenciaCliente.idIncidenciaCliente,
                        incidenciaCliente.CODIGO_MODELO, "Incidencia Cliente: " + incidenciaCliente.comentarioEstatus);


                    ClienteModelo clienteModelo = new ClienteModelo();
                    clienteModelo.guardarIncidencia(incidenciaCliente);
                }
            }
        }

        /// <summary>
        /// Builds the same kind of movement as EmpleadoModelo's helper, but with a caller-supplied
        /// description prefixed by "Modificación de "; codigoModelo must parse as int.
        /// </summary>
        private MovimientoSucursal movimientoSucursalInicializar(long idEntidad, string codigoModelo, string descripcion)
        {
            MovimientoSucursal movimientoSucursal = new MovimientoSucursal();
            movimientoSucursal.modoMovimiento = ModoMovimiento.INDIVIDUAL;
            movimientoSucursal.fechaModificacion = DateTime.Now;
            movimientoSucursal.usuarioModificacion = UsuarioLoginCache.username;
            movimientoSucursal.usuarioCreacion = UsuarioLoginCache.username;
            movimientoSucursal.fechaCreacion = DateTime.Now;
            movimientoSucursal.descripcion = "Modificación de " + descripcion;
            movimientoSucursal.codigoModelo = int.Parse(codigoModelo);
            movimientoSucursal.idEntidad = idEntidad;
            movimientoSucursal.idSucursalOrigen = UsuarioLoginCache.sucursalActual.idSucursal;
            movimientoSucursal.tipoMovimiento = TipoMovimiento.MODIFICAR;
            return movimientoSucursal;
        }

        /// <summary>
        /// Reads the client's current credit, or starts a new Credito when none is found, then sets
        /// one new movement and saves both. The amount is the total negated for SUMA and positive
        /// otherwise. With creditoActual 1000 and total 250, SUMA gives monto -250 and montoFinal
        /// 750, while RESTA gives 1250.
        /// </summary>
        private void registrarCredito(Remision remision, TipoMovimientoFinanciero tipoMovimientoFinanciero, bool vieneDePago)
        {
            CreditoModelo creditoModelo = new CreditoModelo();
            Credito credito = creditoModelo.buscarSaldoCliente(remision.cliente.idCliente);
            if (credito == null)
                credito = new Credito();

            credito.fechaCreacion = DateTime.Now;
            credito.usuarioCreacion = UsuarioLoginCache.username;
            credito.fechaModificacion = DateTime.Now;
            credito.usuarioModificacion = UsuarioLoginCache.username;
            // Only the client id is copied onto the credit.
            credito.cliente = new Cliente { idCliente = remision.cliente.idCliente };

            MovimientosCredito movimientosCredito = new MovimientosCredito();
            movimientosCredito.tipo = tipoMovimientoFinanciero;
            movimientosCredito.origen = OrigenMovimientoFinanciero.REMISION;
            movimientosCredito.fechaOrigen = remision.fechaCreacion;
            movimientosCredito.sucursal = new Sucursal { idSucursal = remision.sucursal.idSucursal };
            movimientosCredito.folio = remision.consecutivo;
            // For consecutivo 42 this reads "Generación de Remisión 00042" or "Cancelación de
            // Remisión 00042"; when vieneDePago is true it is replaced below.
            movimientosCredito.comentarios = (tipoMovimientoFinanciero == TipoMovimientoFinanciero.SUMA ? "Generación " : "Cancelación ") + "de Remisión " + remision.consecutivo.ToString("00000");
            movimientosCredito.referencia = "";
            movimientosCredito.idFormaPago = -1;
            movimientosCredito.idRemision = remision.idRemision;

            if (vieneDePago)
            {
                movimientosCredito.comentarios = "Pago de Remisión " + remision.consecutivo.ToString("00000");
            }

            movimientosCredito.montoInicial = credito.creditoActual;
            movimientosCredito.monto = remision.total * (tipoMovimientoFinanciero == TipoMovimientoFinanciero.SUMA ? -1 : 1);
            movimientosCredito.montoFinal = movimientosCredito.montoInicial + movimientosCredito.monto;
            movimientosCredito.fechaCreacion = DateTime.Now;
            movimientosCredito.usuarioCreacion = UsuarioLoginCache.username;

            // The new balance and the single new movement are set together, so the saved credit
            // matches the movement's montoFinal.
            credito.creditoActual = movimientosCredito.montoFinal;
            credito.movimientos = new List<MovimientosCredito> { movimientosCredito };
            creditoModelo.guardar(credito);
        }

        /// <summary>
        /// With soloLectura, the instance's tipoConexion is overwritten with INTERNET and stays
        /// that way for later calls on this instance. Returns null when nothing is found.
        /// soloRemision skips loading the client and the invoice code.
        /// </summary>
        public Remision buscar(RemisionDTO remisionDTO)
        {
            if (remisionDTO.soloLectura)
                tipoConexion = TipoConexion.INTERNET;

            Remision remision = repositorioRemision.buscar(remisionDTO, tipoConexion);
            if (remision != null)
            {
                if (remisionDTO.soloRemision == false)
                {
                    ClienteModelo clienteModelo = new ClienteModelo();
                    // The client is read on the same connection as the remisión.
                    clienteModelo.tipoConexion = tipoConexion;
                    remision.cliente = clienteModelo.clientePorId(remision.cliente.idCliente);

                    // Invoice codes are looked up only for remisiones that are not read-only and
                    // already have a consecutivo. When the stored code has idCodigoFactura 0, a
                    // new one is generated and saved.
                    if (!remisionDTO.soloLectura && remision.consecutivo > 0)
                    {
                        remision.codigoFactura = new CFDIComprobanteModelo().buscarCodigoFactura(TipoElemento.REMISION, remision.idRemision, remision.sucursal.idSucursal);
                        if (remision.codigoFactura.idCodigoFactura == 0)
                        {
                            remision.codigoFactura = guardarCodigoFactura(remision);
                        }
                    }
                }
            }
            return remision;
        }

        /// <summary>
        /// The repository returns the assigned consecutivo, and that value is returned unchanged. A
        /// value of 0 or less, or the INTERNET connection, skips every follow-up step.
        /// </summary>
        public int generarRemision(Remision remision)
        {
            int consecutivo = repositorioRemision.generarRemision(remision, remision.comentarios);
            if (consecutivo > 0 && tipoConexion != TipoConexion.INTERNET)
            {
                remision.consecutivo = consecutivo;
                // The warehouse step gets a DTO rebuilt from the remisión, carrying the new
                // consecutivo.
                RemisionDTO remisionDTO = new RemisionDTO
                {
                    idRemision = remision.idRemision,
                    consecutivo = remision.consecutivo,
                    numeroCotizacion = remision.numeroCotizacion,
                    tipoRemision = remision.tipo
                };

                new AjustesAlmacenModelo().guardarMovimientosRemision(remisionDTO, remision.productosRemision);

                if (tipoConexion == TipoConexion.LOCAL && remision.tipo.idTipo == 2)
                    registrarCredito(remision, TipoMovimientoFinanciero.SUMA, false);

                procesarIncidencias(remision);
                // An invoice code already attached to the remisión is kept; only a null one leads
                // to generation.
                if (remision.codigoFactura == null)
                {
                    remision.codigoFactura = guardarCodigoFactura(remision);
                }
            }
            return consecutivo;
        }

        public void actualizarNumeroImpresion(long idRemision, string impresora, EstatusVentas estatusRemision, int idTipoRemision = -1)
        {
            repositorioRemision.actualizarNumeroImpresion(idRemision, impresora, estatusRemision, idTipoRemision);
        }

        /// <summary>
        /// Nothing beyond the repository cancel runs unless it returns a positive id. Then a
        /// CANCELACION flow is recorded with the reason, and warehouse movements are posted with
        /// the caller's DTO. Type 2 on LOCAL reverses the credit with RESTA, and PagoModelo.desPago
        /// undoes payments for the total. Unlike guardar, no INTERNET check gates these steps.
        /// </summary>
        public long cancelar(Remision remision, RemisionDTO remisionDTO)
        {
            long idRemisionCancelada = repositorioRemision.cancelar(remision);
            if (idRemisionCancelada > 0)
            {
                FlujoRemision flujoRemision = new FlujoRemision
                {
                    idRemision = remisionDTO.idRemision,
                    motivoCancelacion = remision.motivoCancelacion,
                    estatus = FlujoPedido.CANCELACION
                };

                // CANCELACION is not NO_ENTREGADO, so updateFlujoPedido only calls the repository
                // here.
                this.updateFlujoPedido(flujoRemision);

                new AjustesAlmacenModelo().guardarMovimientosRemision(remisionDTO, remision.productosRemision);

                if (this.tipoConexion == TipoConexion.LOCAL && remision.tipo.idTipo == 2)
                {
                    remision.consecutivo = remisionDTO.consecutivo;
                    registrarCredito(remision, TipoMovimientoFinanciero.RESTA, false);
                }

                new PagoModelo().desPago(null, remision.idRemision, remision.total, Elemento.REMISION, remision.consecutivo, remision.fechaCreacion);
            }

            return idRemisionCancelada;
        }

        /// <summary>
        /// A payment credit movement (RESTA, vieneDePago true) is added only when the repository
        /// reports paid, the element is REMISION, the type is TipoElemento.CREDITO, the status is
        /// PAGADO and vieneDeCreditos is false. The check ignores tipoConexion and the remisión
        /// type.
        /// </summary>
        public bool pagar(long idRemision, string usuarioPago, long sucursalPago,
            EstatusVentas estatus, Elemento elemento, TipoElemento tipoElemento, bool vieneDeCreditos = false)
        {
            bool pagado = repositorioRemision.pagar(idRemision, usuarioPago, sucursalPago, estatus, tipoConexion);
            if (pagado && elemento == Elemento.REMISION && tipoElemento == TipoElemento.CREDITO && estatus == EstatusVentas.PAGADO)
            {
                if (!vieneDeCreditos)
                {
                    // The full remisión is reloaded through buscar for the client, total and
                    // consecutivo; that reload may also create an invoice code.
                    Remision remision = buscar(new RemisionDTO { idRemision = idRemision });
                    if (remision != null)
                    {
                        this.registrarCredito(remision, TipoMovimientoFinanciero.RESTA, true);
                    }
                }
            }
            return pagado;
        }

        /// <summary>
        /// Busca todas las remisiones que tiene el presupuesto
        /// </summary>
        /// <param name="remisionDTO"></param>
        /// <returns></returns>
        public IEnumerable<ListadoPresupuestoRemision> listaPresupuestosRemisiones(RemisionDTO remisionDTO)
        {
            return repositorioRemision.listaPresupuestosRemisiones(remisionDTO, this.tipoConexion);
        }

        /// <summary>
        /// For NO_ENTREGADO, the trip's products go through the warehouse model as an EMISION
        /// movement, using the optional consecutivo (default 0) and tipoRemision (default null).
        /// Other statuses only update the flow.
        /// </summary>
        public FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision, int consecutivo = 0, CatalogoTipoRemision tipoRemision = null)
        {
            FlujoRemision flujoRemisionNuevo = repositorioRemision.updateFlujoPedido(flujoRemision, tipoConexion);
            if (flujoRemision.estatus == FlujoPedido.NO_ENTREGADO)
            {
                new AjustesAlmacenModelo().guardarMovimientosRemisionNoEntregado(new RemisionDTO
                {
                    idRemision = flujoRemision.idRemision,
                    estatus = EstatusVentas.EMISION,
                    consecutivo = consecutivo,
                    tipoRemision = tipoRemision
                },
                flujoRemision.productosViaje, true);
            }

            return flujoRemisionNuevo;
        }

        /// <summary>
        /// This overload returns one trip's flow record, and its soloLectura flag goes to the
        /// repository. The one-argument overload below returns only the FlujoPedido status.
        /// </summary>
        public FlujoRemision obtenerFlujoRemision(long idRemision, int numeroViaje, bool soloLectura)
        {
            return repositorioRemision.obtenerFlujoRemision(idRemision, numeroViaje, tipoConexion, soloLectura);
        }

        public FlujoRemision registrarFlujo(Remision remision, bool esEnvio)
        {
            return repositorioRemision.registrarFlujo(remision, esEnvio, this.tipoConexion);
        }

        public IEnumerable<ComprobanteConcepto40> conceptosFacturarRemision(long idRemision)
        {
            return repositorioRemision.conceptosFacturarRemision(idRemision, this.tipoConexion);
        }

        public FlujoRemision replicarFlujo(FlujoRemision flujoRemision)
        {
            return repositorioRemision.replicarFlujo(flujoRemision, this.tipoConexion);
        }

        public int numeroViajesActual(long idRemision)
        {
            return repositorioRemision.numeroViajesActual(idRemision, tipoConexion);
        }
        public int regresarFlujoRemisiones(long idRemision, FlujoPedido estatus, int numeroViaje)
        {
            return repositorioRemision.regresarFlujoRemisiones(idRemision, estatus, numeroViaje, tipoConexion);
        }

        /// <summary>
        /// A positive result writes an audit entry that embeds cambiosRealizados and then reposts
        /// the warehouse movements as EMISION; with 0 or less, neither step runs.
        /// </summary>
        public int cambiarDatos(Remision remision, string cambiosRealizados, bool cambiarEnvioExpress, bool envioDomingo)
        {
            int resultado = repositorioRemision.cambiarDatos(remision, cambiarEnvioExpress, envioDomingo, tipoConexion);
            if (resultado > 0)
            {
                AuditoriaModelo auditoriaModelo = new AuditoriaModelo();
                auditoriaModelo.guardar(null, "Cambio de datos de remisión AJUSTES:" + cambiosRealizados + ".");
                // Guardado del flujo de almacen
                // Ya que se cambiaron de clave de producto y/o talla
                new AjustesAlmacenModelo().guardarMovimientosRemision(new RemisionDTO
                {
                    idRemision = remision.idRemision,
                    estatus = EstatusVentas.EMISION,
                    consecutivo = remision.consecutivo,
                    tipoRemision = remision.tipo,
                },
                remision.productosRemision, true);
            }

            return resultado;
        }

        public int guardarComentarios(ComentarioRemision comentario)
        {
            return repositorioRemision.guardarComentarios(comentario, tipoConexion);
        }
        public IEnumerable<ComentarioRemision> listaComentarios(long idRemision, Elemento elemento)
        {
            return repositorioRemision.listaComentarios(idRemision, elemento, tipoConexion);

        }

        public List<FlujoRemision> obtenerFlujosRemision(long idRemision, long idSucursal)
        {
            return repositorioRemision.obtenerFlujosRemision(idRemision, idSucursal, tipoConexion);
        }

        public int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje, TipoElemento tipoElemento,
            double montoDivision, double abono, double restante)
        {
            return repositorioRemision.guardarProductosEnvioRemision(idRemision, numeroViaje, productosViaje, tipoElemento, montoDivision, abono, restante, tipoConexion);
        }

        /// <summary>
        /// This overload passes no connection type to the repository.
        /// </summary>
        public int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje)
        {
            return repositorioRemision.guardarProductosEnvioRemision(idRemision, numeroViaje, productosViaje);
        }

        public List<ProductoEnvio> productosEnvioTotales(long idRemision, int numeroViaje)
        {
            return repositorioRemision.productosEnvioTotales(idRemision, numeroViaje, tipoConexion);
        }

        public int eliminarFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento)
        {
            return repositorioRemision.eliminarFlujoEnvio(idRemision, numeroViaje, tipoElemento, tipoConexion);
        }

        /// <summary>
        /// Delegates to the employee model, which always queries LOCAL.
        /// </summary>
        public string obtenerBuscarClavePersonal(string clavePersonal)
        {
            return empleadoModelo.obtenerBuscarClavePersonal(clavePersonal);
        }

        public int marcarIncompletoFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento)
        {
            return repositorioRemision.marcarIncompletoFlujoEnvio(idRemision, numeroViaje, tipoElemento, tipoConexion);
        }

        public int eliminarTodoFlujoEnvio(long idRemisionTraspaso, TipoElemento tipoElemento)
        {
            return repositorioRemision.eliminarTodoFlujoEnvio(idRemisionTraspaso, tipoElemento, tipoConexion);
        }

        /// <summary>
        /// On a positive result, warehouse movements are posted with vieneDeRehabilitar set, and
        /// type 2 on LOCAL charges the credit again with SUMA, as generation does. There is no
        /// INTERNET check here.
        /// </summary>
        public long rehabilitar(Remision remision)
        {
            long resultadoRehabilitar = repositorioRemision.rehabilitar(remision);
            if (resultadoRehabilitar > 0)
            {
                AjustesAlmacenModelo AjustesModelo = new AjustesAlmacenModelo();
                RemisionDTO remisionDTO = new RemisionDTO
                {
                    idRemision = remision.idRemision,
                    vieneDeRehabilitar = true,
                    tipoRemision = remision.tipo,
                    consecutivo = remision.consecutivo
                };

                AjustesModelo.guardarMovimientosRemision(remisionDTO,
                                    remision.productosRemision);

                if (this.tipoConexion == TipoConexion.LOCAL && remision.tipo.idTipo == 2)
                {
                    remision.consecutivo = remisionDTO.consecutivo;
                    registrarCredito(remision, TipoMovimientoFinanciero.SUMA, false);
                }
            }
            return resultadoRehabilitar;
        }

        public int eliminarComentarios(int idComentarioRemision)
        {
            return repositorioRemision.eliminarComentarios(idComentarioRemision, tipoConexion);
        }

        public EstatusVentas obtenerEstatusRemision(long idRemision, long idSucursal)
        {
            return repositorioRemision.obtenerEstatusRemision(idRemision, idSucursal, tipoConexion);
        }

        public FlujoPedido obtenerFlujoRemision(long idRemision)
        {
            return repositorioRemision.obtenerFlujoRemision(idRemision, tipoConexion);
        }

        public bool remisionImpresa(long idRemision)
        {
            return repositorioRemision.remisionImpresa(idRemision, tipoConexion);
        }
        /// <summary>
        /// sucursalPago arrives as the paying branch id in text. For paid records with a non-blank
        /// value, it is replaced by that branch's description, and a non-numeric value makes
        /// long.Parse throw.
        /// </summary>
        public InformacionPagoDTO obtenerInformacionPago(long idRemision, long idSucursal)
        {
            InformacionPagoDTO informacionPago = repositorioRemision.obtenerInformacionPago(idRemision, idSucursal, tipoConexion);
            if (informacionPago != null && informacionPago.pagado == true && informacionPago.sucursalPago.Trim().Length > 0)
            {
                informacionPago.sucursalPago = new SucursalModelo().sucursalPorId(long.Parse(informacionPago.sucursalPago.Trim())).descripcion; 
            }
            return informacionPago;
        }

        /// <summary>
        /// Busca las cotizaciones vigentes por el idCliente
        /// </summary>
        /// <param name="idCliente"></param>
        /// <returns></returns>
        public List<CotizacionesVigentesDTO> buscarCotizacionesVigentes(long idCliente)
        {
            return repositorioRemision.buscarCotizacionesVigentes(idCliente, this.tipoConexion);
        }

        public int pagarNoPagarViaje(long idRemisionTraspaso, int numeroViaje, TipoElemento tipoElemento, bool pagado)
        {
            return repositorioRemision.pagarNoPagarViaje(idRemisionTraspaso, numeroViaje, tipoElemento, pagado, tipoConexion);
        }

        public int asignarRemision(TipoElemento tipoElemento, long idElemento, int numeroViaje, string usuario)
        {
            return repositorioRemision.asignarElemento(tipoElemento, idElemento, numeroViaje, usuario, tipoConexion);
        }

        public string validarAsignacion(TipoElemento tipoElemento, long idElemento, int numeroViaje)
        {
            return repositorioRemision.validarAsignacion(tipoElemento, idElemento, numeroViaje, tipoConexion);
        }
        
        /// <summary>
        /// Unlike most methods here, this call passes no connection type.
        /// </summary>
        public List<Common.Controles.CardControlSimple> asignacionesUsuario(string usuario)
        {
            return repositorioRemision.asignacionesUsuario(usuario);
        }
    }
}
