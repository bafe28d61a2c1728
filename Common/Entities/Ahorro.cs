using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class Ahorro
    {
        public long idAhorro { get; set; }
        public string detalles { get; set; }
        public Empleado empleado { get; set; }
        public FlujoPedido estatus { get; set; }
        public bool actualizarSoloEstatus { get; set; }
        public double montoAhorrado { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public int montoAhorro { get; set; }
        public string inicioOmision { get; set; }
        public string finOmision { get; set; }
        public string CODIGO_MODELO { get; set; }
    }
}
