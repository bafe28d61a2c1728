/*
 * Damaged-material record tied to an originating document (origin kind, its consecutive, date, id
 * and branch), with its own consecutive, creation date and item list.
 */
using Common.ValueObjects;
using System.Collections.Generic;
using System;

namespace Common.Entities
{
    public class MaterialDaniado
    {
        public long idMaterialDaniado { get; set; }
        public OrigenRequisicion origen { get; set; }
        public int consecutivoOrigen { get; set; }
        public DateTime fechaOrigen { get; set; }
        public long idOrigen { get; set; }
        public Sucursal sucursalOrigen { get; set; }
        public string cliente { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add items without a null check.
        /// </summary>
        public System.Collections.Generic.List<ProductoMaterialDaniado> productosMaterialDaniado { get; set; } = new System.Collections.Generic.List<ProductoMaterialDaniado>();
        public int consecutivo { get; set; }
        public System.DateTime fechaCreacion { get; set; }
    }
}
