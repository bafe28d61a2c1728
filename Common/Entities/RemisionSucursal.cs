namespace Common.Entities
{
    public class RemisionSucursal
    {
        public long idRemision { get; set; }
    }
}
