namespace Common.Entities
{
    public class ProductoEnvio
    {
    }
}
