using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class IncidenciaCliente
    {
        public int idIncidenciaCliente { get; set; }
        public FlujoPedido estatus { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public string comentarioEstatus { get; set; }
        public Sucursal sucursalEstatus { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public string CODIGO_MODELO { get; set; }
    }
}
