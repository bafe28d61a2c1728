/*
 * Data-only adjustment row with concepto and ids for origin, branch, product and uniforme. It
 * holds cantidad and existencia as doubles, plus the creation user and date.
 */
using System;

namespace Common.Entities
{
    public class AjustesAlmacen
    {
        public long idAjustesAlmacen { get; set; }
        public string concepto { get; set; }
        public long idOrigen { get; set; }
        public long idSucursal { get; set; }
        public long idProducto { get; set; }
        public long idUniforme { get; set; }
        public double cantidad { get; set; }
        public double existencia { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
