/*
 * Data-only row per idAhorro with nomina created on construction. Its montoInicial, montoAhorro
 * and montoFinal are doubles that start at 0, and nothing in this type relates them.
 */
using System;

namespace Common.Entities
{
    public class DetalleAhorro
    {
        public long idDetalleAhorro { get; set; }
        public long idAhorro { get; set; }
        public Nomina nomina { get; set; } = new Nomina();
        public long idMovimientoNomina { get; set; }
        public double montoInicial { get; set; }
        public double montoAhorro { get; set; }
        public double montoFinal { get; set; }
        public string comentarios { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
