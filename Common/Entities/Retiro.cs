/*
 * Cash withdrawal at a branch: identifier, amount, concept, reporting and creating users, creation
 * date and print count; sucursal is null until set.
 */
using System;

namespace Common.Entities
{
    public class Retiro
    {
        public long idRetiro { get; set; }
        public int identificador { get; set; }
        public Sucursal sucursal { get; set; }
        public double monto { get; set; }
        public string concepto { get; set; }
        public string usuarioReportar { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public int numeroImpresion { get; set; }
    }
}
