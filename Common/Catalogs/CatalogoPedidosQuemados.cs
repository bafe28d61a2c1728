namespace Common.Catalogs
{
    public class CatalogoPedidosQuemados
    {
    }
}
