/*
 * Data-only row linking a correo string to a datos fiscales id.
 */
namespace Common.Entities
{
    public class CorreoDatosFiscales
    {
        public long idCorreoDatosFiscales { get; set; }
        public long idDatosFiscales { get; set; }
        public string correo { get; set; }
    }
}
