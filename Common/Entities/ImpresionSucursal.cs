/*
 * Per-branch print settings: header and footer text keyed by idSucursal.
 */
namespace Common.Entities
{
    public class ImpresionSucursal
    {
        public long idImpresionSucursal { get; set; }
        public long idSucursal { get; set; }
        public string encabezado { get; set; }
        public string pie { get; set; }
    }
}
