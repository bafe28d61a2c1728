using Common.Catalogs;
using Common.ValueObjects;
using System.Collections.Generic;
using System;

namespace Common.Entities
{
    public class Nomina
    {
        public long idNomina { get; set; }
        public EstatusNomina estatus { get; set; }
        public Sucursal sucursal { get; set; }
        public List<CatalogoEmpleado> empleados { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaFin { get; set; }
        public string semana { get; set; }
        public DateTime fechaInicio { get; set; }
        public DateTime fechaModificacion { get; set; }
        public long identificador { get; set; }
    }
}
