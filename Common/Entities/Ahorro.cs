/*
 * Data-only record. Because empleado, sucursal and detalles are created on construction, none of
 * them is null on a new instance; the omission dates start at DateTime.MinValue.
 */
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class Ahorro
    {
        public long idAhorro { get; set; }
        public Empleado empleado { get; set; } = new Empleado();
        public Sucursal sucursal { get; set; } = new Sucursal();
        public EstatusAhorro estatus { get; set; }
        public double montoAhorro { get; set; }
        public double montoAhorrado { get; set; }
        public DateTime inicioOmision { get; set; }
        public DateTime finOmision { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public List<DetalleAhorro> detalles { get; set; } = new List<DetalleAhorro>();
        public bool actualizarSoloEstatus { get; set; }
        /// <summary>
        /// Constant "1"; Credito, DiaExtra and Empleado return "2", "3" and "4".
        /// </summary>
        public string CODIGO_MODELO { get { return "1"; } }
    }
}
