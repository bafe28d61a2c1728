/*
 * Data-only row. Its origen is an OrigenRequisicion value paired with consecutivoOrigen, while
 * cliente and sucursalOrigen are held as strings rather than ids.
 */
using System;
using Common.ValueObjects;

namespace Common.Catalogs
{
    public class CatalogoMaterialDaniado
    {
        public long idMaterialDaniado { get; set; }
        public int consecutivo { get; set; }
        public OrigenRequisicion origen { get; set; }
        public int consecutivoOrigen { get; set; }
        public string cliente { get; set; }
        public string sucursalOrigen { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
