/*
 * Contract for vacation and sick-leave records: add, update, fetch by id and a filtered listing,
 * each on a chosen TipoConexion. The listing takes an id, a branch, a start date, a validation
 * flag and a Nomina whose period can narrow the result.
 */
using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioVacacionesIncapacidad
    {
        long entityAdd(VacacionesIncapacidad vacacionesIncapacidad, TipoConexion tipoConexion);
        long entityUpdate(VacacionesIncapacidad vacacionesIncapacidad, TipoConexion tipoConexion);
        List<VacacionesIncapacidad> listadoVacaciones(long idVacacionesIncapacidad, long idSucursal, DateTime fechaInicio, bool esValidacion, Nomina nomina, TipoConexion tipoConexion);
        VacacionesIncapacidad vacacionesIncapacidadPorId(long idVacacionesIncapacidad, TipoConexion tipoConexion);
    }
}
