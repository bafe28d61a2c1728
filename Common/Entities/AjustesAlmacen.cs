namespace Common.Entities
{
    public class AjustesAlmacen
    {
    }
}
