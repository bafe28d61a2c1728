/*
 * Id, description and the parent idEstado; estatus defaults to true.
 */
namespace Common.Entities
{
    public class Ciudad
    {
        public long idCiudad { get; set; }
        public string descripcion { get; set; }
        public long idEstado { get; set; }
        public bool estatus { get; set; } = true;
    }
}
