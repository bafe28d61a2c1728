/*
 * Reads holidays by id, by date or by year, and adds or updates them.
 */
using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioDiaFestivo : RepositorioBase, IRepositorioDiaFestivo
    {
        public DiaFestivo diaFestivo(long idDiaFestivo, DateTime fecha, bool buscarPorFecha, TipoConexion tipoConexion)
        {
            // buscarPorFecha chooses the single condition used. Both values are bound, but only
            // the chosen one appears in the SQL, and DATE(@fecha) drops any time part of the
            // argument.
            return leerPrimero<DiaFestivo>("SELECT * FROM DiaFestivo WHERE " + (buscarPorFecha ? "fecha = DATE(@fecha)" : "idDiaFestivo = @idDiaFestivo"),
                new { idDiaFestivo, fecha }, tipoConexion);
        }

        public List<DiaFestivo> diasFestivos(int anio, TipoConexion tipoConexion)
        {
            // Returns the holidays of one calendar year in date order.
            return leer<DiaFestivo>("SELECT * FROM DiaFestivo WHERE YEAR(fecha) = @anio ORDER BY fecha", new { anio }, tipoConexion);
        }

        public long entityAdd(DiaFestivo diaFestivo, TipoConexion tipoConexion)
        {
            return agregar(diaFestivo, tipoConexion);
        }

        public long entityUpdate(DiaFestivo diaFestivo, TipoConexion tipoConexion)
        {
            return actualizar(diaFestivo, tipoConexion);
        }
    }
}
