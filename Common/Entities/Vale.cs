using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class Vale
    {
        public DateTime fechaModificacion { get; set; }
        public EstatusMovimientoFinanciero estatus { get; set; }
        public string comentarioEstatus { get; set; }
        public Sucursal sucursalEstatus { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public long idVale { get; set; }
        public string CODIGO_MODELO { get { return "12"; } }
    }
}
