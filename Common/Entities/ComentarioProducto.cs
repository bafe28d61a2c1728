namespace Common.Entities
{
    public class ComentarioProducto
    {
    }
}
