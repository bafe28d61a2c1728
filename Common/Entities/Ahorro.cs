using Common.ValueObjects;
using System.Collections.Generic;
using System;

namespace Common.Entities
{
    public class Ahorro
    {
        public long idAhorro { get; set; }
        public List<DetalleAhorro> detalles { get; set; }
        public Empleado empleado { get; set; }
        public EstatusAhorro estatus { get; set; }
        public bool actualizarSoloEstatus { get; set; }
        public double montoAhorrado { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public double montoAhorro { get; set; }
        public DateTime inicioOmision { get; set; }
        public DateTime finOmision { get; set; }
        public string CODIGO_MODELO { get { return "1"; } }
    }
}
