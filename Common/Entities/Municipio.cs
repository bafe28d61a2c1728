/*
 * Municipality catalog row linked to a state by idEstado; estatus defaults to true.
 */
namespace Common.Entities
{
    public class Municipio
    {
        public long idMunicipio { get; set; }
        public string descripcion { get; set; }
        public long idEstado { get; set; }
        public bool estatus { get; set; } = true;
    }
}
