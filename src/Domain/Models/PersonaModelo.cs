/*
 * Saves and loads personas, keeping their first domicilio and a MovimientoSucursal record in step
 * with the persona row. guardar writes to the inherited connection, may mirror to
 * TipoConexion.internet, records the movement and then saves domicilios[0] under the resulting id.
 * personaPorId fills the domicilio list through DomicilioModelo on the same connection.
 * guardaMigradoDescargado applies synchronized personas without inserting an id that already
 * exists.
 */
using System.Linq;
using Common.Cache;
using Common.Entities;
using Common.Enums;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class PersonaModelo : ModoConexion
    {

        private IRepositorioPersona repositorioPersona;

        public PersonaModelo()
        {
            repositorioPersona = new RepositorioPersona();
        }

        /// <summary>
        /// Precondition: persona.domicilios holds at least one element whenever the resulting
        /// idPersona is positive, since index 0 is read. Returns idPersona only if the domicilio
        /// save returns a positive value, otherwise that value; returns 0 when idPersona ends at 0.
        /// </summary>
        public long guardar(Persona persona)
        {
            long _return = 0;
            if (persona.idPersona == 0)
            {
                // The repository result replaces idPersona, so the movement record and domicilio
                // that follow use the new id.
                persona.idPersona = repositorioPersona.entityAdd(persona, tipoConexion);
                // Mirroring needs AFECTAR_INTERNET plus at least one of the clientes, proveedores
                // or empleados parameters.
                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && 
                    (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_CLIENTES) ||
                     UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PROVEEDORES) ||
                     UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_EMPLEADOS))
                    )
                    repositorioPersona.entityAdd(persona, TipoConexion.internet);
            }
            else
            {
                // The update result also overwrites idPersona, so the positive-id check below
                // depends on what entityUpdate returns.
                persona.idPersona = repositorioPersona.entityUpdate(persona, tipoConexion);
                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) &&
                     (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_CLIENTES) ||
                     UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PROVEEDORES) ||
                     UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_EMPLEADOS))
                    )
                    repositorioPersona.entityUpdate(persona, TipoConexion.internet);
            }

            persona.movimientoSucursal.idEntidad = persona.idPersona;
            MovimientoSucursalModelo mSucursalModelo = new MovimientoSucursalModelo();
            mSucursalModelo.guardar(persona.movimientoSucursal);


            if (persona.idPersona > 0)
            {
                DomicilioModelo domicilioModelo = new DomicilioModelo { tipoConexion = tipoConexion };
                // The domicilio gets a fresh Persona holding only the id, which links it to the
                // saved row.
                persona.domicilios[0].persona = new Persona { idPersona = persona.idPersona };
                _return = domicilioModelo.guardar(persona.domicilios[0]);

                if (_return > 0)
                    _return = persona.idPersona;
            }

            return _return;
        }

        public Persona personaPorId(long idPersona)
        {
            Persona persona = repositorioPersona.personaPorId(idPersona, tipoConexion);
            if (persona != null)
            {
                DomicilioModelo domiciliosModelo = new DomicilioModelo { tipoConexion = tipoConexion };
                // Addresses are loaded only for a found persona; a null result is returned
                // unchanged.
                persona.domicilios = domiciliosModelo.domiciliosPersona(idPersona).ToList<Domicilio>();
            }

            return persona;
        }

        public void guardaMigradoDescargado(Persona persona, TipoMovimiento tipoMovimiento)
        {
            // An alta is skipped if the id already exists on this connection; every other movement
            // type updates. The movement record goes to servidorLocal while pending
            // synchronization, otherwise to internet.
            if (tipoMovimiento.Equals(TipoMovimiento.altaELEMENTO))
            {
                if (!validaExistente(persona.idPersona))
                    repositorioPersona.entityAdd(persona, tipoConexion);
            }
            else
            {
                repositorioPersona.entityUpdate(persona, tipoConexion);
            }

            MovimientoSucursalModelo mSucursalModelo = new MovimientoSucursalModelo();
            mSucursalModelo.tipoConexion = (persona.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR) ?
                    TipoConexion.servidorLocal : TipoConexion.internet;
            mSucursalModelo.guardar(persona.movimientoSucursal);
        }

        private bool validaExistente(long idPersona)
        {
            Persona p = repositorioPersona.personaPorId(idPersona, tipoConexion);
            if (p == null)
                return false;

            return true;
        }
    }
}
