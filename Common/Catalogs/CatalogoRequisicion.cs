/*
 * Data-only row. Its origen and estatus use OrigenRequisicion and FlujoPedido, while both branches
 * and chofer are held as strings, not ids, beside a creation date.
 */
using System;
using Common.ValueObjects;

namespace Common.Catalogs
{
    public class CatalogoRequisicion
    {
        public long idRequisicion { get; set; }
        public OrigenRequisicion origen { get; set; }
        public int consecutivoOrigen { get; set; }
        public string sucursalOrigen { get; set; }
        public string sucursalDestino { get; set; }
        public FlujoPedido estatus { get; set; }
        public string chofer { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
