/*
 * Data-only pair of two strings: a concept code and its description.
 */
namespace Common.Catalogs
{
    public class CatalogoConceptosContpaq
    {
        public string codigoConcepto { get; set; }
        public string descripcionConcepto { get; set; }
    }
}
