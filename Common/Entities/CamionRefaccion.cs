/*
 * Data-only link of a camion id to a refaccion id, with codigo, descripcion and a double cantidad.
 */
namespace Common.Entities
{
    public class CamionRefaccion
    {
        public long idCamionRefaccion { get; set; }
        public long idCamion { get; set; }
        public long idRefaccion { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public double cantidad { get; set; }
    }
}
