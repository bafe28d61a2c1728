using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class Devolucion
    {
        public DateTime fechaModificacion { get; set; }
        public bool estatusFinanciero { get; set; }
        public string comentariosEstatus { get; set; }
        public string usuarioModificacion { get; set; }
        public long idElemento { get; set; }
        public int monto { get; set; }
        public FlujoPedido estatus { get; set; }
        public object[] elemento { get; set; }
        public object[] consecutivoElemento { get; set; }
        public DateTime fechaElemento { get; set; }
        public long consecutivo { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
