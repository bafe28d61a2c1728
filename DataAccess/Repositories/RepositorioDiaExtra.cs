/*
 * Reads and saves días extra: by id, as a filtered list, and as a check for an existing entry per
 * employee and day.
 */
using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioDiaExtra : RepositorioBase, IRepositorioDiaExtra
    {
        public DiaExtra diaExtraPorId(long idDiaExtra, TipoConexion tipoConexion)
        {
            return leerPrimero<DiaExtra>("SELECT * FROM DiaExtra WHERE idDiaExtra = @idDiaExtra", new { idDiaExtra }, tipoConexion);
        }

        public long entityAdd(DiaExtra diaExtra, TipoConexion tipoConexion)
        {
            return agregar(diaExtra, tipoConexion);
        }

        public long entityUpdate(DiaExtra diaExtra, TipoConexion tipoConexion)
        {
            return actualizar(diaExtra, tipoConexion);
        }

        public List<DiaExtra> listadoDiasExtra(DateTime fechaInicio, DateTime fechaFin, EstatusDiaExtra estatus, bool porEstatus, bool porFechaDiaExtra, bool porFechaNomina, TipoConexion tipoConexion)
        {
            // Each por… flag turns its filter on; with all flags false, every row is returned.
            // Both date filters share one range, and DATE() makes it whole days, so an entry at
            // 18:00 on the fechaFin day is included even when fechaFin carries 08:00.
            return leer<DiaExtra>("SELECT * FROM DiaExtra WHERE (@porEstatus = 0 OR estatus = @estatus)"
                + " AND (@porFechaDiaExtra = 0 OR DATE(fechaDiaExtra) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin))"
                + " AND (@porFechaNomina = 0 OR DATE(fechaNomina) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin)) ORDER BY fechaDiaExtra",
                new { fechaInicio, fechaFin, estatus = (int)estatus, porEstatus, porFechaDiaExtra, porFechaNomina }, tipoConexion);
        }

        public bool validaDiaExtraExistente(long idEmpleado, DateTime fechaDiaExtra, TipoConexion tipoConexion)
        {
            // Compares calendar days only and counts entries of any status.
            return primero<int>("SELECT COUNT(*) FROM DiaExtra WHERE idEmpleado = @idEmpleado AND DATE(fechaDiaExtra) = DATE(@fechaDiaExtra)",
                new { idEmpleado, fechaDiaExtra }, tipoConexion) > 0;
        }
    }
}
