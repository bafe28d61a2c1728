/*
 * Payroll header for one branch and week: identifier, week text, start and end dates, status,
 * modification audit and the employees covered.
 */
using Common.Catalogs;
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class Nomina
    {
        public long idNomina { get; set; }
        /// <summary>
        /// sucursal and empleados are set at construction, so a new Nomina starts with a blank
        /// Sucursal and an empty employee list.
        /// </summary>
        public Sucursal sucursal { get; set; } = new Sucursal();
        public long identificador { get; set; }
        public string semana { get; set; }
        public DateTime fechaInicio { get; set; }
        public DateTime fechaFin { get; set; }
        public EstatusNomina estatus { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public List<CatalogoEmpleado> empleados { get; set; } = new List<CatalogoEmpleado>();
    }
}
