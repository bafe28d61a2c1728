namespace Common.Listados
{
    public class ListadoPresupuestoRemision
    {
    }
}
