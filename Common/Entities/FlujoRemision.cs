/*
 * Data-only record where productosViaje starts as an empty list and the other references and
 * strings start null. montoDivision, abono and restante are doubles that start at 0, with no code
 * relating them; estatus uses FlujoPedido.
 */
using Common.ValueObjects;
using System.Collections.Generic;

namespace Common.Entities
{
    public class FlujoRemision
    {
        public long idRemision { get; set; }
        public string motivoCancelacion { get; set; }
        public FlujoPedido estatus { get; set; }
        public List<ProductoEnvio> productosViaje { get; set; } = new List<ProductoEnvio>();
        public long idSucursalFrente { get; set; }
        public int numeroViaje { get; set; }
        public TipoElemento tipoElemento { get; set; }
        public bool pagado { get; set; }
        public bool incompleto { get; set; }
        public double montoDivision { get; set; }
        public double abono { get; set; }
        public double restante { get; set; }
    }
}
