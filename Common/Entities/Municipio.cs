namespace Common.Entities
{
    public class Municipio
    {
        public long idMunicipio { get; set; }
        public string descripcion { get; set; }
    }
}
