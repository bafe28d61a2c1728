/*
 * Declares the DiaFestivo repository: one lookup, a per-year list, and add and update, all through
 * a caller-chosen TipoConexion.
 */
using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioDiaFestivo
    {
        /// <summary>
        /// Takes both an id and a date, and the buscarPorFecha flag selects which one is used as
        /// the key.
        /// </summary>
        DiaFestivo diaFestivo(long idDiaFestivo, DateTime fecha, bool buscarPorFecha, TipoConexion tipoConexion);
        List<DiaFestivo> diasFestivos(int anio, TipoConexion tipoConexion);
        long entityAdd(DiaFestivo diaFestivo, TipoConexion tipoConexion);
        long entityUpdate(DiaFestivo diaFestivo, TipoConexion tipoConexion);
    }
}
