/*
 * Persists and reads clients and their attached records (incidencias, datos fiscales and
 * fiscal-data emails) through IRepositorioCliente, using the connection mode inherited from
 * ModoConexion. Saving a client first saves its persona through PersonaModelo, then inserts or
 * updates the client. When both AFECTAR_INTERNET flags are active in UsuarioLoginCache it mirrors
 * that write to INTERNET, then optionally opens a credit through CreditoModelo and records a
 * MovimientoSucursal keyed by the client id. The guardaMigradoDescargado overloads replay incoming
 * alta or update movements, skip inserts of rows already present, and store the movement on the
 * LOCAL or INTERNET side according to its status.
 */
using Common.Entities;
using Common.Cache;
using Common.Catalogs;
using Common.Enums;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;
using System;
using System.Linq;

namespace Domain.Models
{
    public class ClienteModelo : ModoConexion
    {
        /// <summary>
        /// Created once in the constructor and shared by every method; calls pass the inherited
        /// tipoConexion unless a fixed connection is named or none is passed.
        /// </summary>
        IRepositorioCliente repositorioCliente;
        public ClienteModelo()
        {
            repositorioCliente = new RepositorioCliente();
        }

        /// <summary>
        /// Returns the client id on success and 0 when the persona could not be saved or the
        /// repository gave no positive id. An idCliente of 0 means insert, anything else means
        /// update. Steps run in order: persona, client, optional internet mirror, optional credit,
        /// then branch movement.
        /// </summary>
        public long guardar(Cliente cliente)
        {
            long resultado = 0;

            PersonaModelo mPersona = new PersonaModelo();
            // The persona id is written back before the client is stored so the client row refers
            // to the saved persona, and a returned 0 stops the whole save; this PersonaModelo does
            // not get this model's tipoConexion, so it uses its own default.
            cliente.persona.idPersona = mPersona.guardar(cliente.persona);
            if (cliente.persona.idPersona != 0)
            {
                if (cliente.idCliente == 0)
                {
                    // The id from the primary connection is kept; the INTERNET mirror below reuses
                    // the same object, now carrying that id, and its return value is discarded.
                    cliente.idCliente = repositorioCliente.entityAdd(cliente, tipoConexion);

                    // Mirroring needs both AFECTAR_INTERNET and AFECTAR_INTERNET_CLIENTES; either
                    // one alone leaves the internet side untouched.
                    if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_CLIENTES))
                    {
                        repositorioCliente.entityAdd(cliente, TipoConexion.INTERNET);
                    }
                }
                else
                {
                    // idCliente is overwritten with the update result, so a result of 0 or less
                    // skips the credit and movement steps and makes the method return 0.
                    cliente.idCliente = repositorioCliente.entityUpdate(cliente, tipoConexion);

                    if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_CLIENTES))
                    {
                        repositorioCliente.entityUpdate(cliente, TipoConexion.INTERNET);
                    }
                }

                // A credit is opened only for a client that was stored with a positive id and has
                // aplicaCredito set.
                if(cliente.idCliente > 0 && cliente.aplicaCredito)
                {
                    registrarCredito(cliente);
                }

                if (cliente.idCliente > 0)
                {
                    // The movement points at the client id so the branch sync can locate the row
                    // it describes.
                    cliente.movimientoSucursal.idEntidad = cliente.idCliente;
                    new MovimientoSucursalModelo().guardar(cliente.movimientoSucursal);
                    resultado = cliente.idCliente;
                }
            }

            return resultado;
        }

        /// <summary>
        /// Looks up the client's current credit and saves a credit record for it. Example: a found
        /// credit with idCredito 7 and no movements becomes a fresh Credito with idCredito 7 and
        /// creditoActual 0; if it has movements and creditoActual 1500, that 1500 is carried over.
        /// </summary>
        public void registrarCredito(Cliente cliente)
        {
            CreditoModelo mCredito = new CreditoModelo();
            Credito credito = mCredito.buscarSaldoCliente(cliente.idCliente);

            long idCredito = credito != null ? credito.idCredito : 0;
            double _creditoActual = 0;
            // A null record, an id of 0, null movements or an empty movements list all count as
            // having no usable credit, and the lookup id (0 when nothing was found) is kept.
            if(credito == null || credito.idCredito == 0 || credito.movimientos == null || (credito.movimientos != null && credito.movimientos.Count() == 0))
            {
                credito = new Credito() { idCredito = idCredito };
            }
            else
            {
                _creditoActual = credito.creditoActual;
            }

            // Creation and modification stamps are both set to now and to the logged-in username,
            // for new and existing records alike.
            credito.fechaCreacion = DateTime.Now;
            credito.usuarioCreacion = UsuarioLoginCache.username;
            credito.fechaModificacion = DateTime.Now;
            credito.usuarioModificacion = UsuarioLoginCache.username;
            credito.cliente = cliente;
            credito.creditoActual = _creditoActual;
            
            long idGuardado = mCredito.guardar(credito);
        }

        /// <summary>
        /// Only inserts: a client whose idCliente is not 0 is left untouched and 0 is returned. The
        /// client is marked as an employee client linked to idEmpleado; no persona is saved and no
        /// credit is opened here.
        /// </summary>
        public long guardarEmpleadoCliente(Cliente cliente, long idEmpleado)
        {
            long resultado = 0;
            if (cliente.idCliente == 0)
            {
                cliente.idEmpleado = idEmpleado;
                cliente.altaEmpleadoCliente = true;
                cliente.idCliente = repositorioCliente.entityAdd(cliente, tipoConexion);

                if (cliente.idCliente > 0)
                {
                    // Unlike guardar, the internet mirror and the movement run only after a
                    // positive id comes back from the insert.
                    if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_CLIENTES))
                    {
                        repositorioCliente.entityAdd(cliente, TipoConexion.INTERNET);
                    }
                    cliente.movimientoSucursal.idEntidad = cliente.idCliente;
                    new MovimientoSucursalModelo().guardar(cliente.movimientoSucursal);
                    resultado = cliente.idCliente;
                }
            }

            return resultado;
        }

        /// <summary>
        /// No connection mode is passed, so the repository decides which source it reads.
        /// </summary>
        public IEnumerable<CatalogoCliente> catalogo(bool aplicaCredito)
        {
            return repositorioCliente.catalogo(aplicaCredito);
        }

        /// <summary>
        /// Returns null when the client is not found; otherwise replaces the persona with the full
        /// one, read through a PersonaModelo set to this model's connection mode.
        /// </summary>
        public Cliente clientePorId(long idCliente)
        {
            Cliente cliente = repositorioCliente.clientePorId(idCliente, tipoConexion);
            if (cliente != null)
            {
                PersonaModelo mPersona = new PersonaModelo() { tipoConexion = this.tipoConexion };
                cliente.persona = mPersona.personaPorId(cliente.persona.idPersona);
            }
            return cliente;
        }

        /// <summary>
        /// Applies a client movement received from the other side. ALTA inserts only when no client
        /// with that id can be read here, so replaying the same movement does not insert twice; any
        /// other movement type updates directly. The movement is stored in every case, even when
        /// the insert was skipped.
        /// </summary>
        public void guardaMigradoDescargado(Cliente cliente, TipoMovimiento tipoMovimiento)
        {
            if (tipoMovimiento.Equals(TipoMovimiento.ALTA))
            {
                // An attached empleadoCliente turns the insert into an employee-client insert with
                // that employee's idEmpleado.
                if (cliente.empleadoCliente != null)
                {
                    cliente.altaEmpleadoCliente = true;
                    cliente.idEmpleado = cliente.empleadoCliente.idEmpleado;
                }
                if (!validaExistente(cliente.idCliente))
                {
                    repositorioCliente.entityAdd(cliente, tipoConexion);
                }
            }
            else
            {
                repositorioCliente.entityUpdate(cliente, tipoConexion);
            }
            MovimientoSucursalModelo mMovimiento = new MovimientoSucursalModelo();
            // A movement still pending sync (ESTATUS_POR_SINCRONIZAR) is recorded on the LOCAL
            // side; any other status goes to INTERNET.
            mMovimiento.tipoConexion = cliente.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR ? TipoConexion.LOCAL : TipoConexion.INTERNET;
            mMovimiento.guardar(cliente.movimientoSucursal);
        }

        /// <summary>
        /// Reports whether a client with this id can be read on the current connection. With
        /// vieneDeDatosFiscales set, an id of 0 counts as existing, so fiscal data with no client
        /// still passes the check in the DatosFiscales overload.
        /// </summary>
        private bool validaExistente(long idCliente, bool vieneDeDatosFiscales = false)
        {
            if (vieneDeDatosFiscales && idCliente == 0)
            {
                return true;
            }
            Cliente cliente = repositorioCliente.clientePorId(idCliente, tipoConexion);

            if (cliente == null)
                return false;
            else
                return true;
        }

        public bool buscarClientePorTelefono(string telefono)
        {
            return repositorioCliente.buscarClientePorTelefono(telefono, tipoConexion);
        }

        /// <summary>
        /// Inserts when idIncidenciaCliente is 0, otherwise updates, and stores a movement only
        /// when the repository result is positive; the movement's idEntidad is read from the
        /// object's idIncidenciaCliente, not from resultado.
        /// </summary>
        public long guardarIncidencia(IncidenciaCliente incidenciaCliente)
        {
            long resultado = 0;
            if (incidenciaCliente.idIncidenciaCliente == 0)
            {
                resultado = repositorioCliente.guardarIncidencia(incidenciaCliente, tipoConexion);
            }
            else
            {
                resultado = repositorioCliente.actualizarIncidencia(incidenciaCliente, tipoConexion);
            }
            if (resultado > 0)
            {
                incidenciaCliente.movimientoSucursal.idEntidad = incidenciaCliente.idIncidenciaCliente;
                new MovimientoSucursalModelo().guardar(incidenciaCliente.movimientoSucursal);
            }

            return resultado;
        }

        /// <summary>
        /// Same replay rule as the client overload: ALTA inserts only when the incidencia id is not
        /// found, other types update, and the movement is then stored on LOCAL or INTERNET by its
        /// status.
        /// </summary>
        public void guardaMigradoDescargado(IncidenciaCliente incidenciaCliente, TipoMovimiento tipoMovimiento)
        {
            if (tipoMovimiento.Equals(TipoMovimiento.ALTA))
            {
                if (!validaIncidenciaClienteExistente(incidenciaCliente.idIncidenciaCliente))
                {
                    repositorioCliente.guardarIncidencia(incidenciaCliente, tipoConexion);
                }
            }
            else
            {
                repositorioCliente.actualizarIncidencia(incidenciaCliente, tipoConexion);
            }
            MovimientoSucursalModelo mMovimiento = new MovimientoSucursalModelo();
            mMovimiento.tipoConexion = incidenciaCliente.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR ? TipoConexion.LOCAL : TipoConexion.INTERNET;
            mMovimiento.guardar(incidenciaCliente.movimientoSucursal);
        }

        /// <summary>
        /// For ALTA the fiscal data is registered only when its client exists or its idCliente is
        /// 0, and no record with that idDatosFiscales exists yet. For other types it updates first
        /// and then registers if the record is still not found, so an update for a row missing here
        /// becomes an insert.
        /// </summary>
        public void guardaMigradoDescargado(DatosFiscales datosFiscales, TipoMovimiento tipoMovimiento)
        {
            if (tipoMovimiento.Equals(TipoMovimiento.ALTA))
            {
                if (validaExistente(datosFiscales.idCliente, true))
                {
                    if (!validarDatosFiscalesExistentes(datosFiscales.idDatosFiscales))
                    {
                        repositorioCliente.registrarDatosFiscales(datosFiscales, tipoConexion);
                    }
                }
            }
            else
            {
                repositorioCliente.actualizarDatosFiscales(datosFiscales, tipoConexion);
                if (!validarDatosFiscalesExistentes(datosFiscales.idDatosFiscales))
                {
                    repositorioCliente.registrarDatosFiscales(datosFiscales, tipoConexion);
                }
            }
            MovimientoSucursalModelo mMovimiento = new MovimientoSucursalModelo();
            mMovimiento.tipoConexion = datosFiscales.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR ? TipoConexion.LOCAL : TipoConexion.INTERNET;
            mMovimiento.guardar(datosFiscales.movimientoSucursal);
        }

        private bool validarDatosFiscalesExistentes(long idDatosFiscales)
        {
            // Calls the lookup with porIdDatosFiscales set and porRfc cleared, so the search goes
            // by idDatosFiscales; a null result means not found.
            DatosFiscales datosFiscales = repositorioCliente.obtenerDatosFiscales(0, idDatosFiscales, true, "", false, tipoConexion);
            if (datosFiscales == null)
                return false;
            else
                return true;
        }

        private bool validaIncidenciaClienteExistente(long idIncidenciaCliente)
        {
            IncidenciaCliente incidenciaCliente = repositorioCliente.incidenciaClientePorId(idIncidenciaCliente, tipoConexion);

            if (incidenciaCliente == null)
                return false;
            else
                return true;
        }

        public IncidenciaCliente incidenciaClientePorId(long idIncidenciaCliente)
        {
            return repositorioCliente.incidenciaClientePorId(idIncidenciaCliente, tipoConexion);
        }

        /// <summary>
        /// Registers when idDatosFiscales is 0, otherwise updates; a positive result also stores a
        /// branch movement whose idEntidad comes from the object's idDatosFiscales.
        /// </summary>
        public long guardarDatosFiscales(DatosFiscales datosFiscales)
        {
            long resultado = 0;
            if (datosFiscales.idDatosFiscales == 0)
            {
                resultado = repositorioCliente.registrarDatosFiscales(datosFiscales, tipoConexion);
            }
            else
            {
                resultado = repositorioCliente.actualizarDatosFiscales(datosFiscales, tipoConexion);
            }

            if(resultado > 0)
            {
                datosFiscales.movimientoSucursal.idEntidad = datosFiscales.idDatosFiscales;
                new MovimientoSucursalModelo().guardar(datosFiscales.movimientoSucursal);
            }
            return resultado;
        }

        /// <summary>
        /// Registers whatever idDatosFiscales holds, then stores the movement on a positive result
        /// in the same way as guardarDatosFiscales.
        /// </summary>
        public long registrarDatosFiscales(DatosFiscales datosFiscales)
        {
            long resultado = 0;

            resultado = repositorioCliente.registrarDatosFiscales(datosFiscales, tipoConexion);

            if (resultado > 0)
            {
                datosFiscales.movimientoSucursal.idEntidad = datosFiscales.idDatosFiscales;
                new MovimientoSucursalModelo().guardar(datosFiscales.movimientoSucursal);
            }

            return resultado;
        }

        /// <summary>
        /// Forwards every filter plus the current connection; with the defaults only idCliente is
        /// supplied.
        /// </summary>
        public DatosFiscales obtenerDatosFiscales(long idCliente, long idDatosFiscales = 0, bool porIdDatosFiscales = false, string rfc = "", bool porRfc = false)
        {
            return repositorioCliente.obtenerDatosFiscales(idCliente, idDatosFiscales, porIdDatosFiscales, rfc, porRfc, tipoConexion);
        }

        public int actualizarRegimenFiscal(long idDatosFiscales, string regimenFiscal, string usoCfdi)
        {
            // Writes to the LOCAL connection whatever this model's tipoConexion is.
            return repositorioCliente.actualizarRegimenFiscal(idDatosFiscales, regimenFiscal, usoCfdi, TipoConexion.LOCAL);
        }

        public IEnumerable<DatosFiscales> catalogoDatosFiscales()
        {
            return repositorioCliente.catalogoDatosFiscales(tipoConexion);
        }

        public bool validarRfcExistente(string rfc, long idCliente)
        {
            return repositorioCliente.validarRfcExistente(rfc, idCliente, tipoConexion);
        }

        /// <summary>
        /// Links fiscal data to a client and, when the repository returns a positive value, writes
        /// an audit entry naming the razonSocial and the client; those two strings are used only
        /// for that message.
        /// </summary>
        public int relacionarDatosFiscalesCliente(long idDatosFiscales, long idCliente, string razonSocial, string cliente)
        {
            int idGuardado = repositorioCliente.relacionarDatosFiscalesCliente(idDatosFiscales, idCliente, tipoConexion);
            if (idGuardado > 0)
            {
                AuditoriaModelo auditoriaModelo = new AuditoriaModelo();
                auditoriaModelo.guardar(null, "Relación de datos fiscales [" + razonSocial + "] a cliente [" + cliente + "]");

            }
            return idGuardado;
        }

        public List<CatalogoDatosFiscales> obtenerDatosFiscales(long idCliente)
        {
            return repositorioCliente.obtenerDatosFiscales(idCliente, tipoConexion);
        }
        /// <summary>
        /// One entry point that both returns and saves the fiscal-data emails; which of these
        /// happens is chosen by accion inside the repository.
        /// </summary>
        public List<CorreoDatosFiscales> obtenerGuardarCorreosDatosFiscales(List<CorreoDatosFiscales> correos, long idDatosFiscales, AccionesEntidad accion)
        {
            return repositorioCliente.obtenerGuardarCorreosDatosFiscales(correos, idDatosFiscales, accion, tipoConexion);
        }
    }
}
