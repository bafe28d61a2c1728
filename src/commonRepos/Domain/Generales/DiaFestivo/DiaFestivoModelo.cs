/*
 * Saves and queries holidays, and keeps a branch movement record alongside each change. guardar
 * writes the holiday and, once the write succeeds, stores its movimientoSucursal through
 * MovimientoSucursalModelo. guardaMigradoDescargado applies a holiday received as a movement and
 * skips a creation whose id already exists. It always stores the movement, on a connection chosen
 * from the movement's status.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.Enums;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class DiaFestivoModelo : ModoConexion
    {
        IRepositorioDiaFestivo repositorioDiaFestivo;

        public DiaFestivoModelo()
        {
            this.repositorioDiaFestivo = new RepositorioDiaFestivo();
        }

        public long guardar(DiaFestivo diaFestivo)
        {
            long result = 0;

            if (diaFestivo.idDiaFestivo == 0)
            {
                result = repositorioDiaFestivo.entityAdd(diaFestivo, tipoConexion);
            }
            else
            {
                result = repositorioDiaFestivo.entityUpdate(diaFestivo, tipoConexion);
            }

            if (result > 0)
            {
                // Links the movement to the holiday's id as held on the object before saving it.
                // This movement model keeps its own default connection type.
                diaFestivo.movimientoSucursal.idEntidad = diaFestivo.idDiaFestivo;
                MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
                movimientoSucursalModelo.guardar(diaFestivo.movimientoSucursal);
            }

            return result;
        }

        public List<DiaFestivo> diasFestivos(int anio)
        {
            return repositorioDiaFestivo.diasFestivos(anio, tipoConexion);
        }

        public DiaFestivo diaFestivo(long idDiaFestivo, System.DateTime fecha, bool buscarPorFecha)
        {
            return repositorioDiaFestivo.diaFestivo(idDiaFestivo, fecha, buscarPorFecha, tipoConexion);
        }

        public void guardaMigradoDescargado(DiaFestivo diaFestivo, TipoMovimiento tipoMovimiento)
        {
            // A creation for an id that is already present is skipped, so replaying it does not
            // duplicate the holiday. Any other movement type goes straight to an update.
            if (tipoMovimiento.Equals(TipoMovimiento.Creacion))
            {
                if (!validaExistente(diaFestivo.idDiaFestivo))
                {
                    repositorioDiaFestivo.entityAdd(diaFestivo, tipoConexion);
                }
            }
            else
            {
                repositorioDiaFestivo.entityUpdate(diaFestivo, tipoConexion);
            }

            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            // Movements still pending sync (ESTATUS_POR_SINCRONIZAR) are stored locally; every
            // other status goes to the remote connection.
            movimientoSucursalModelo.tipoConexion = diaFestivo.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR ? TipoConexion.Local : TipoConexion.Remota;
            movimientoSucursalModelo.guardar(diaFestivo.movimientoSucursal);
        }

        private bool validaExistente(long idDiaFestivo)
        {
            // Searches by id only, because buscarPorFecha is false. A null result means the
            // holiday does not exist.
            DiaFestivo diaFestivo = repositorioDiaFestivo.diaFestivo(idDiaFestivo, System.DateTime.Now, false, tipoConexion);

            if (diaFestivo == null)
            {
                return false;
            }
            return true;
        }
    }
}
