/*
 * Daily withdrawal entry for a branch holding montoAumentar and montoActual, a description, the
 * reporting user and full creation and modification audit, identified by idRetiroDiario.
 */
using System;

namespace Common.Entities
{
    public class RetiroDiario
    {
        public int identificador { get; set; }
        public Sucursal sucursal { get; set; }
        public double montoAumentar { get; set; }
        public double montoActual { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioReportar { get; set; }
        public string descripcion { get; set; }
        public long idRetiroDiario { get; set; }
    }
}
