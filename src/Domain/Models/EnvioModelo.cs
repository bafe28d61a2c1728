using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using DataAccess.Contracts;
using DataAccess.Repositories;
using Common.Catalogs;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using Common.Cache;

namespace Domain.Models
{
    /// <summary>
    /// Clase EnvioModelo
    /// </summary>
    public class EnvioModelo : ModoConexion, IDisposable
    {
        #region Atributos

        /// <summary>
        /// Asignando el recurso no administrado
        /// </summary>
        private IntPtr _unmanagedResource;

        /// <summary>
        /// Interfaz del repositorio Envio
        /// </summary>
        private IRepositorioEnvio repositorioEnvio;

        #endregion

        #region Constructores
        /// <summary>
        /// Constructor vacío
        /// </summary>
        public EnvioModelo()
        {
            // tipoConexion is left at the enum's default value until the caller sets it.
            this.repositorioEnvio = new RepositorioEnvio();
        }

        /// <summary>
        /// Constructor sobrecargado con el tipo de conexión
        /// </summary>
        /// <param name="tipoConexion">Tipo de conexión</param>
        public EnvioModelo(TipoConexion tipoConexion)
        {
            // Sets the connection before any repository call, so reads and writes start on the
            // given store.
            this.tipoConexion = tipoConexion;
            this.repositorioEnvio = new RepositorioEnvio();
        }
        #endregion
        #region Metodos

        /// <summary>
        /// Guarda un envio existente
        /// </summary>
        /// <param name="envio">Valores de la entidad Envio</param>
        /// <returns>Número de envio guardado</returns>
        public long guardar(Envio envio)
        {
            // Stays 0 unless the saved envio id is positive.
            long resultado = 0;
            if (envio.idEnvio == 0)
            {
                //Guardando cambios de flujo enviar paquete frente
                string productosEnvios = "";
                // A null or empty product list leaves the audit text with an empty product part.
                // Codes A1 x3 and B2 x5 give "A1->3,B2->5".
                if (envio.productosEnvio != null && envio.productosEnvio.Count() > 0)
                {
                    productosEnvios = string.Join(",", envio.productosEnvio.Select(x => string.Format("{0}->{1}", x.codigoInterno, x.cantidadEnviar)));
                }

                // The audit line is written before any data changes, so it is recorded even if a
                // later step throws.
                new AuditoriaModelo().guardar(null, string.Format("Envio de remisión 1 [frente] [{0}] - {1}", envio.remision.consecutivo, productosEnvios), "");


                //Si es un Envio Normal y existe un envio previo, regresa sus movimientos de almacén al inventario
                if (envio.tipo == TipoEnvio.NORMAL)
                {
                    regresarInventarioExistente(envio);
                }
                // Deletes any previous envio of the same remision and type on the current
                // connection, so only one remains after the insert.
                eliminarEnvioExistente(envio.remision.idRemision, envio.tipo);
                envio.idEnvio = this.repositorioEnvio.entityAdd(envio, this.tipoConexion);


                #region GUARDA MOVIMIENTOS ALMACEN
                // The almacén model is created without a connection, so it writes with the enum's
                // default value.
                AjustesAlmacenModelo ajustesAlmacen = new AjustesAlmacenModelo();
                ajustesAlmacen.guardarMovimientosFrente(envio);
                #endregion GUARDA MOVIMIENTO ALMACEN

                #region ENVIAR A CLOUD DATABASE
                // The switch must come before the delete below, because eliminarEnvioExistente
                // reads this.tipoConexion. It also persists: the lookup at the next check and any
                // later call on this instance use CLOUD.
                this.tipoConexion = TipoConexion.CLOUD;
                eliminarEnvioExistente(envio.remision.idRemision, envio.tipo);
                // Inserts the same entity, whose idEnvio already holds the local id. The cloud
                // return value is ignored.
                this.repositorioEnvio.entityAdd(envio, TipoConexion.CLOUD);

                #endregion

                RemisionModelo remisionModelo = new RemisionModelo(TipoConexion.CLOUD);
                // Print flags are reset before the remision is pushed to CLOUD. A COBRO envio
                // keeps its esFrente value unchanged.
                envio.remision.impreso = false;
                envio.remision.numeroImpresion = 0;
                if (envio.tipo != TipoEnvio.COBRO)
                {
                    envio.remision.esFrente = true;
                }

                //Se valida si existe un envío previo, no se manda a guardar la remisión esto debido a que ya existe un envío
                EnvioDTO envioDTO = new EnvioDTO()
                {
                    idRemision = envio.remision.idRemision,
                    consecutivo = envio.remision.consecutivo,
                    idSucursalOrigen = envio.remision.sucursal.idSucursal,
                    tipo = TipoEnvio.NINGUNO
                };
                // Queried with TipoEnvio.NINGUNO instead of envio.tipo, and on CLOUD because of
                // the switch above. The remision is saved only when the result is empty.
                List<InformacionEnvioDTO> envioExistente = buscarEnvioExistente(envioDTO);
                if (envioExistente.Count() == 0)
                {
                    //Enviar remisiones a cloud
                    remisionModelo.guardar(envio.remision);
                    // Products per trip are stored only for envios with multiple trips, keyed by
                    // numeroViaje.
                    if (envio.viajesMultiples)
                    {
                        remisionModelo.guardarProductosEnvioRemision(envio.remision.idRemision, envio.numeroViaje, envio.remision.flujo.productosViaje);
                    }
                }
                // Pago: Si la remision venia como EFECTIVO CON PEDIDO
                if (envio.tipo == TipoEnvio.NORMAL && (envio.remision.estatus == EstatusVentas.EFECTIVO_CON_PEDIDO || envio.remision.estatus == EstatusVentas.ENPROCESO) )
                {
                    // EFECTIVO_CON_PEDIDO payments are copied as SIN_ESTATUS; ENPROCESO payments
                    // keep ENPROCESO.
                    EstatusPago estatusPago = EstatusPago.SIN_ESTATUS;
                    if (envio.remision.estatus == EstatusVentas.ENPROCESO)
                    {
                        estatusPago = EstatusPago.ENPROCESO;
                    }
                    PagoModelo pagoModeloLocal = new PagoModelo();
                    // Payments are read before the connection switch below, so they come from the
                    // model's default connection.
                    DataTable dtbPagos = pagoModeloLocal.pagosElemento(envio.remision.idRemision);
                    if (dtbPagos != null && dtbPagos.Rows.Count > 0)
                    {
                        List<Pago> pagos = new List<Pago>();
                        // Switched only after reading, so the copies are written to CLOUD.
                        pagoModeloLocal.tipoConexion = TipoConexion.CLOUD;
                        foreach (DataRow dw in dtbPagos.Rows)
                        {
                            // idPago 0 makes each copy a new payment. Each column is parsed from
                            // its string form with the current culture; an empty or DBNull value
                            // makes Parse throw.
                            pagos.Add(new Pago()
                            {
                                idPago = 0,
                                elemento = Elemento.REMISION,
                                idElemento = envio.remision.idRemision,
                                formaPago = new FormaPago() { idFormaPago = int.Parse(dw["idFormaPago"].ToString()) },
                                monto = double.Parse(dw["monto"].ToString()),
                                fecha = Convert.ToDateTime(dw["fecha"].ToString()),
                                fechaElemento = envio.remision.fechaCreacion,
                                maquina = Environment.MachineName,
                                estatus = estatusPago,
                                comision = double.Parse(dw["comision"].ToString()),
                                cambio = double.Parse(dw["cambio"].ToString()),
                                referencia = dw["referencia"].ToString(),
                                usuarioReportar = dw["usuarioReportar"].ToString(),
                                usuario = dw["usuario"].ToString(),
                                consecutivoElemento = envio.remision.consecutivo,
                                idSucursalElemento = envio.remision.sucursal.idSucursal,
                                consecutivoString = "",
                                idSucursal = long.Parse(dw["idSucursal"].ToString()),
                                abreviatura = dw["abreviatura"].ToString()
                            });
                        }

                        if (pagos.Count() > 0)
                        {
                            pagoModeloLocal.pagar(pagos, true);
                        }
                    }
                }
            }
            else
            {
                // Uses this.tipoConexion, which is CLOUD if this instance already ran the insert
                // branch or a cobro method.
                envio.idEnvio = this.repositorioEnvio.entityUpdate(envio, this.tipoConexion);
            }
            // For both insert and update, a positive id marks the remision flow as ENVIADO, always
            // on LOCAL.
            if (envio.idEnvio > 0)
            {
                resultado = envio.idEnvio;
                RemisionModelo remisionModeloLocal = new RemisionModelo(TipoConexion.LOCAL);
                FlujoRemision flujoRemision = new FlujoRemision()
                {
                    idRemision = envio.remision.idRemision,
                    estatus = FlujoPedido.ENVIADO,
                    idSucursalFrente = envio.sucursalDestino.idSucursal,
                    numeroViaje = envio.remision.flujo.numeroViaje
                };
                remisionModeloLocal.updateFlujoPedido(flujoRemision, 0, null);
            }
            return resultado;
        }

        /// <summary>
        /// Regresa el Inventarios a la Sucursal si ya existe un envío previo
        /// </summary>
        /// <param name="envio"></param>
        private void regresarInventarioExistente(Envio envio)
        {
            // Looked up with the envio's own type and the current connection, before the previous
            // envio is deleted.
            EnvioDTO envioDTO = new EnvioDTO()
            {
                idRemision = envio.remision.idRemision,
                consecutivo = envio.remision.consecutivo,
                idSucursalOrigen = envio.remision.sucursal.idSucursal,
                tipo = envio.tipo
            };

            // Default used when nothing is found; it is replaced by the query result below.
            InformacionEnvioDTO infoEnvioOriginal = new InformacionEnvioDTO()
            {
                existe = false,
                estatus = FlujoPedido.NOINICIADO
            };

            List<InformacionEnvioDTO> informacionExiste = buscarEnvioExistente(envioDTO);
            if (informacionExiste != null && informacionExiste.Count() > 0)
            {
                // Only the first NORMAL, non-cancelled match counts. FirstOrDefault returns null
                // when there is none, which the next check handles.
                infoEnvioOriginal = informacionExiste.Where(x => x.tipo == TipoEnvio.NORMAL && x.estatus != FlujoPedido.CANCELADO).FirstOrDefault();
                if (infoEnvioOriginal != null && infoEnvioOriginal.existe)
                {
                    //Se guardan los Datos de Inventario del Envio
                    new AuditoriaModelo().guardar(null, string.Format("Envio de remisión [frente] [regreso inventario] [{0}]", envio.remision.consecutivo), "");

                    #region GUARDA MOVIMIENTOS ALMACEN
                    AjustesAlmacenModelo ajustesAlmacen = new AjustesAlmacenModelo();
                    // ELIMINADO tells the repository these movements return the earlier envio's
                    // stock.
                    ajustesAlmacen.guardarMovimientosFrente(envio, TipoEnvio.ELIMINADO);
                    #endregion GUARDA MOVIMIENTO ALMACEN
                }
            }
        }

        /// <summary>
        /// Permite eliminar el envio de la remisión guardado actualmente
        /// </summary>
        /// <param name="idRemision">Número de la remisión</param>
        /// <param name="tipoEnvio">Tipo de envio</param>
        /// <returns></returns>
        public int eliminarEnvioExistente(long idRemision, TipoEnvio tipoEnvio)
        {
            return this.repositorioEnvio.eliminarEnvioExistente(idRemision, tipoEnvio, this.tipoConexion);
        }

        /// <summary>
        /// Obtiene la existencia de un envio previo a la hora de imprimir
        /// Si no existe es uno nuevo, de lo contrario ya existe o si es contra puede existir en estatus "viaje preparado".
        /// </summary>
        /// <param name="envioDTO">Datos generales del Envio</param>
        /// <returns></returns>
        public List<InformacionEnvioDTO> buscarEnvioExistente(EnvioDTO envioDTO)
        {
            return this.repositorioEnvio.buscarEnvioExistente(envioDTO, this.tipoConexion);
        }

        /// <summary>
        /// Obtiene el catálogo de los pedidos enviados filtrados por la fecha de creación de la remisión.
        /// </summary>
        /// <param name="idSucursalOrigen">Número de la sucursal origen</param>
        /// <param name="fechaInicio">Fecha inicio</param>
        /// <param name="fechaFin">Fecha fin</param>
        /// <param name="buscarCancelados">Si va a buscar envios cancelados</param>
        /// <param name="consecutivo">Número de la remisión a buscar</param>
        /// <returns>>Catálogo de Envíos Enviados</returns>
        public IEnumerable<CatalogoEnvio> pedidosEnviados(long idSucursalOrigen, DateTime fechaInicio, DateTime fechaFin, bool buscarCancelados = false, int consecutivo = 0)
        {
            return this.repositorioEnvio.pedidosEnviados(idSucursalOrigen, fechaInicio, fechaFin, this.tipoConexion, buscarCancelados, consecutivo);
        }

        /// <summary>
        /// Obtiene el catálogo de los pedidos recibidos filtrados por la fecha de creación de la remisión.
        /// </summary>
        /// <param name="idSucursalDestino">Número de la sucursal destino</param>
        /// <param name="fechaInicio">Fecha inicio</param>
        /// <param name="fechaFin">Fecha fin</param>
        /// <param name="consecutivo">Número de la remisión a buscar</param>
        /// <returns>Catálogo de Envíos Recibidos</returns>
        public IEnumerable<CatalogoEnvio> pedidosRecibidos(long idSucursalDestino, DateTime fechaInicio, DateTime fechaFin, int consecutivo = 0)
        {
            return this.repositorioEnvio.pedidosRecibidos(idSucursalDestino, fechaInicio, fechaFin, this.tipoConexion, consecutivo);
        }

        /// <summary>
        /// Obtiene la información del envío de la remisión
        /// </summary>
        /// <param name="idEnvio">Número del envío</param>
        /// <param name="vieneDeVentana">Define si la información se está pidiendo desde la ventana o desde los modelos</param>
        /// <returns>Entidad Envío</returns>
        public Envio obtenerInformacionEnvio(long idEnvio, bool vieneDeVentana = false)
        {
            // Every lookup below uses the same connection as this read, except the sucursal of the
            // payment.
            Envio envio = this.repositorioEnvio.obtenerInformacionEnvio(idEnvio, vieneDeVentana, this.tipoConexion);

            if (envio != null)
            {
                RemisionDTO remisionDTO = new RemisionDTO()
                {
                    idRemision = envio.remision.idRemision,
                    consecutivo = envio.remision.consecutivo
                };
                // The remision from the envio query is replaced by a full one. It must not be
                // null, because cliente and domicilio are read from it next.
                envio.remision = buscarRemisionEnvio(remisionDTO);

                //Buscando información completa del cliente de la remisión
                ClienteModelo clienteModelo = new ClienteModelo()
                {
                    tipoConexion = this.tipoConexion
                };
                envio.remision.cliente = clienteModelo.clientePorId(envio.remision.cliente.idCliente);

                //Buscando información completa del domicilio de la remisión
                DomicilioModelo domicilioModelo = new DomicilioModelo()
                {
                    tipoConexion = this.tipoConexion
                };
                envio.remision.domicilio = domicilioModelo.domicilioPorId(envio.remision.domicilio.idDomicilio);


                // The paying branch is loaded only for paid EFECTIVO_CON_PEDIDO remisiones,
                // through a model left on its default connection.
                if (envio.remision.pagado && envio.remision.estatus == EstatusVentas.EFECTIVO_CON_PEDIDO)
                {
                    SucursalModelo sucursalModelo = new SucursalModelo();
                    envio.remision.sucursalPago = sucursalModelo.sucursalPorId(envio.remision.sucursalPago.idSucursal);
                }
            }
            return envio;
        }

        /// <summary>
        /// Busca la información de la remisión a travéz del envío
        /// </summary>
        /// <param name="remisionDTO">Información mínima de la remisión</param>
        /// <returns>Entidad Remisión</returns>
        public Remision buscarRemisionEnvio(RemisionDTO remisionDTO)
        {
            return this.repositorioEnvio.buscarRemisionEnvio(remisionDTO, this.tipoConexion);
        }

        /// <summary>
        /// Actualiza el número de impresión del envío de la remisión.
        /// </summary>
        /// <param name="idEnvio">Número del envío a actualizar</param>
        /// <param name="idRemision">Número de la remisión a actualizar</param>
        /// <returns>Número de filas modificadas</returns>
        public int actualizarNumeroImpresionEnvioRemision(long idEnvio, long idRemision)
        {
            return this.repositorioEnvio.actualizarNumeroImpresionEnvioRemision(idEnvio, idRemision, this.tipoConexion);
        }

        /// <summary>
        /// Busca el estatus actual del envío de la remisión
        /// </summary>
        /// <param name="idEnvio">Número del envío</param>
        /// <returns>Estatus del envío de la remisión</returns>
        public FlujoPedido obtenerEstatusEnvio(long idEnvio)
        {
            return this.repositorioEnvio.obtenerEstatusEnvio(idEnvio, this.tipoConexion);
        }

        /// <summary>
        /// Cambia el estatus de "Sin imprimir" a "Imprimir"
        /// </summary>
        /// <param name="envio">Entidad Envio</param>
        /// <returns>Cantidad de filas afectadas</returns>
        public int cambiarEstatusImpreso(Envio envio)
        {
            int resultado = this.repositorioEnvio.cambiarEstatusImpreso(envio.idEnvio, this.tipoConexion);
            // Stock movements are written only when at least one row changed status, and always on
            // LOCAL.
            if (resultado > 0)
            {
                #region GUARDA MOVIMIENTOS ALMACEN
                AjustesAlmacenModelo ajustesAlmacen = new AjustesAlmacenModelo
                {
                    tipoConexion = TipoConexion.LOCAL
                };
                ajustesAlmacen.guardarMovimientosFrente(envio);
                #endregion GUARDA MOVIMIENTO ALMACEN
            }
            return resultado;
        }

        /// <summary>
        /// Cambia el estatus de "imprimir" a "cargado"
        /// </summary>
        /// <param name="envio">Entidad Envio</param>
        public void cambiarEstatusCargado(Envio envio)
        {
            this.repositorioEnvio.cambiarEstatusCargado(envio, this.tipoConexion);
        }

        /// <summary>
        /// Cambia el estatus de "cargado" a "en proceso"
        /// </summary>
        /// <param name="envio">Entidad Envio</param>
        public void cambiarEstatusProceso(Envio envio)
        {
            this.repositorioEnvio.cambiarEstatusProceso(envio, this.tipoConexion);
        }

        /// <summary>
        /// Cambia el estatus de "en proceso" a "bloqueo"
        /// </summary>
        /// <param name="envio">Entidad Envio</param>
        public void cambiarEstatusBloqueo(Envio envio)
        {
            this.repositorioEnvio.cambiarEstatusBloqueo(envio, this.tipoConexion);
        }

        /// <summary>
        /// Cambia el estatus de "bloque" a "en ruta"
        /// </summary>
        /// <param name="envio">Entidad Envio</param>
        public void cambiarEstatusEnRuta(Envio envio)
        {
            this.repositorioEnvio.cambiarEstatusEnRuta(envio, this.tipoConexion);
        }

        /// <summary>
        /// Cambia el estatus de "en ruta" a "entregado o no entregado"
        /// </summary>
        /// <param name="envio">Entidad Envio</param>
        public void cambiarEstatusEntregado(Envio envio)
        {
            this.repositorioEnvio.cambiarEstatusEntregado(envio, this.tipoConexion);
        }

        /// <summary>
        /// Obtiene la información del envío por el consecutivo de la remisión
        /// </summary>
        /// <param name="envioDTO">Información del Envio</param>
        /// <returns>Entidad Envio</returns>
        public Envio obtenerEnvioPorConsecutivo(EnvioDTO envioDTO)
        {
            Envio envio = this.repositorioEnvio.obtenerEnvioPorConsecutivo(envioDTO, this.tipoConexion);
            if (envio != null)
            {
                //Se manda a buscar la remisión
                envio.remision = new RemisionModelo(TipoConexion.CLOUD).buscar(new RemisionDTO()
                {
                    idRemision = envio.remision.idRemision
                });
            }
            return envio;
        }
        #endregion

        #region COBRO REMISIONES

        /// <summary>
        /// Envia las remisiones para cobro sin regresar el producto al inventario
        /// </summary>
        /// <param name="envio"></param>
        /// <returns></returns>
        public long enviarParaCobro(Envio envio)
        {
            long resultado = 0;
            // Starts with the envio's idRemision, so the final check passes unless a remision save
            // returns a DTO with id 0.
            RemisionDTO remisionDTO = new RemisionDTO();
            //Se validan los envios existentes
            remisionDTO.idRemision = envio.remision.idRemision;
            if (envio.idEnvio == 0)
            {
                // Unlike guardar, no earlier envio is deleted before this insert.
                envio.idEnvio = this.repositorioEnvio.entityAdd(envio, this.tipoConexion);

                #region ENVIAR A CLOUD DATABASE
                // Switched before the lookup below, so that lookup runs on CLOUD. The switch
                // persists for later calls on this instance.
                this.tipoConexion = TipoConexion.CLOUD;
                this.repositorioEnvio.entityAdd(envio, TipoConexion.CLOUD);
                #endregion
                RemisionModelo remisionModelo = new RemisionModelo(TipoConexion.CLOUD);
                // A cobro remision is pushed to CLOUD as CONTADO with its print state reset.
                envio.remision.estatus = EstatusVentas.CONTADO;
                envio.remision.impreso = false;
                envio.remision.numeroImpresion = 0;

                //Se valida si existe un envío previo, no se manda a guardar la remisión esto debido a que ya existe un envío
                EnvioDTO envioDTO = new EnvioDTO()
                {
                    idRemision = envio.remision.idRemision,
                    consecutivo = envio.remision.consecutivo,
                    idSucursalOrigen = envio.remision.sucursal.idSucursal,
                    tipo = TipoEnvio.COBRO
                };
                List<InformacionEnvioDTO> envioExistente = buscarEnvioExistente(envioDTO);
                // The remision is saved only when no COBRO envio exists. Otherwise remisionDTO
                // keeps the original idRemision.
                if (envioExistente.Count() == 0)
                {
                    remisionDTO = remisionModelo.guardar(envio.remision);
                }
            }
            else
            {
                envio.idEnvio = this.repositorioEnvio.entityUpdate(envio, this.tipoConexion);
            }
            //Si se guardo el envio del cobro y la remision, la funcion retorna el ID del envio
            if (envio.idEnvio > 0 && remisionDTO.idRemision > 0)
            {
                // Both ids must be positive: an envio id of 12 with a returned remision id of 0
                // yields 0.
                resultado = envio.idEnvio;
            }
            return resultado;
        }

        /// <summary>
        /// Buscando los envios enviados a cobro
        /// </summary>
        /// <param name="idSucusal">Id de la sucursal</param>
        /// <param name="fechaInicio">Fecha del envío</param>
        /// <param name="fechaFin">Fecha del envío</param>
        /// <returns>DataTable</returns>
        public DataTable buscarEnviosCobro(long idSucusal, DateTime fechaInicio, DateTime fechaFin)
        {
            return this.repositorioEnvio.buscarEnviosCobro(idSucusal, fechaInicio, fechaFin, this.tipoConexion);
        }

        /// <summary>
        /// Cambiar estatus cuando se hace el cobro
        /// </summary>
        /// <param name="envio">Envio</param>
        /// <returns></returns>
        public bool cambiarEstatusPago(Envio envio)
        {
            // Moves this instance to CLOUD permanently, so later calls on it also target CLOUD.
            this.tipoConexion = TipoConexion.CLOUD;
            return this.repositorioEnvio.cambiarEstatusPago(envio, this.tipoConexion);
        }

        /// <summary>
        /// Cambiar estatus cuando se elimina el envio de cobro
        /// </summary>
        /// <param name="envio">Envio</param>
        /// <returns></returns>
        public bool cambiarEstatusPorEliminarEnvioCobro(Envio envio, long idSucursal, int cuantosEnviosExistentes)
        {
            // Moves this instance to CLOUD permanently, so later calls on it also target CLOUD.
            this.tipoConexion = TipoConexion.CLOUD;
            return this.repositorioEnvio.cambiarEstatusPorEliminarEnvioCobro(envio, idSucursal, cuantosEnviosExistentes, this.tipoConexion);
        }

        public void cambiarEstatusCliente(Envio envio)
        {
            // The status change uses the instance connection, while the stock movements below
            // always go to LOCAL.
            this.repositorioEnvio.cambiarEstatusCliente(envio, this.tipoConexion);
            //Guardando Movimientos de Almacén Local
            AjustesAlmacenModelo almacenLocal = new AjustesAlmacenModelo();
            almacenLocal.tipoConexion = TipoConexion.LOCAL;
            almacenLocal.guardarMovimientosFrente(envio);
        }

        #endregion

        #region METODOS PEDIDOS SINCRONIZADOS
        /// <summary>
        /// Actualiza de Remisiones Enviadas a Remisión Faltante
        /// </summary>
        /// <param name="idEnvio">envio de la remisión</param>
        /// <param name="estatus">estatus del flujo a retroceder</param>
        /// <returns></returns>
        public int regresarFlujoRemisiones(long idEnvio, FlujoPedido estatus)
        {
            return this.repositorioEnvio.regresarFlujoRemisiones(idEnvio, estatus, this.tipoConexion);
        }

        /// <summary>
        /// Se replica envio para agregar dependeinte
        /// </summary>
        /// <param name="idEnvio">envio de la remisión</param>
        /// <param name="idRemision">envio de la remisión</param>
        /// <param name="numeroViajes">envio de la remisión</param>
        /// <param name="esFaltante">envio de la remisión</param>
        /// <returns></returns>
        public int replicarEnvioViaje(long idEnvio, long idRemision, int numeroViajes, bool esFaltante)
        {
            return this.repositorioEnvio.replicarEnvioViaje(idEnvio, idRemision, numeroViajes, esFaltante, this.tipoConexion);
        }

        /// <summary>
        /// Obtiene el número de viajes que existen actualmente.
        /// </summary>
        /// <param name="idRemision">ID de la Remisión.</param>
        /// <returns>El máximo número de viajes realizados.</returns>
        public int numeroViajesActual(long idRemision)
        {
            return this.repositorioEnvio.numeroViajesActual(idRemision, this.tipoConexion);
        }

        #endregion

        #region VALIDACIONES
        /// <summary>
        /// Uses the tipoConexion parameter, which shadows the instance property, so the instance
        /// connection is ignored here.
        /// </summary>
        public long insertarEnvioValidacion(Envio envio, bool insertarEnvio, bool insertarProductos, TipoConexion tipoConexion)
        {
            return repositorioEnvio.insertarEnvioValidacion(envio, insertarEnvio, insertarProductos, tipoConexion);
        }
        #endregion

        #region IDisposable 
        /// <summary>
        /// Implementamos el método Dispose
        /// </summary>
        public void Dispose()
        {
            // Calling it again does nothing, because _disposed is already set.
            Dispose(true);
        }

        /// <summary>
        /// Bandera que identifica qeu ya se a aplicado el método Dispose
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Bandera que identifica qeu ya se a aplicado el método Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            //Checamos si ya se ha llamado al método
            if (!this._disposed)
            {
                //Si tenemos recursos no administrado, se deben de liberar aquí
                if (this._unmanagedResource != IntPtr.Zero)
                {
                    // Only the pointer field is cleared here; nothing else is released.
                    this._unmanagedResource = IntPtr.Zero;
                }

                //Marcamos la bandera que nos indica que ya se realizo la limpieza
                this._disposed = true;
            }
        }

        /// <summary>
        /// Destructor de la clase
        /// </summary>
        ~EnvioModelo()
        {
            // Dispose does not suppress finalization, so this still runs afterwards and does
            // nothing once _disposed is set.
            Dispose(false);
        }
        #endregion
    }
}
