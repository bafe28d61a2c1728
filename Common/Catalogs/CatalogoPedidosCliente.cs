namespace Common.Catalogs
{
    public class CatalogoPedidosCliente
    {
    }
}
