/*
 * Id and description pair; estatus starts true on every new instance.
 */
namespace Common.Entities
{
    public class UnidadMedida
    {
        public long idUnidadMedida { get; set; }
        public string descripcion { get; set; }
        public bool estatus { get; set; } = true;
    }
}
