/*
 * Declares the DiaExtra repository with id lookup, add, update, a filtered listing, and a
 * duplicate check by empleado and date. Every member takes a TipoConexion.
 */
using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioDiaExtra
    {
        DiaExtra diaExtraPorId(long idDiaExtra, TipoConexion tipoConexion);
        long entityAdd(DiaExtra diaExtra, TipoConexion tipoConexion);
        long entityUpdate(DiaExtra diaExtra, TipoConexion tipoConexion);
        /// <summary>
        /// The date range applies according to the two bools porFechaDiaExtra and porFechaNomina,
        /// and porEstatus decides whether the estatus argument filters.
        /// </summary>
        List<DiaExtra> listadoDiasExtra(DateTime fechaInicio, DateTime fechaFin, EstatusDiaExtra estatus, bool porEstatus, bool porFechaDiaExtra, bool porFechaNomina, TipoConexion tipoConexion);
        bool validaDiaExtraExistente(long idEmpleado, DateTime fechaDiaExtra, TipoConexion tipoConexion);
    }
}
