/*
 * Data-only row for one camion id: a date, a description, and kilometraje and costo, both doubles.
 */
using System;

namespace Common.Entities
{
    public class CamionServicio
    {
        public long idServicioCamion { get; set; }
        public long idCamion { get; set; }
        public DateTime fecha { get; set; }
        public string descripcion { get; set; }
        public double kilometraje { get; set; }
        public double costo { get; set; }
    }
}
