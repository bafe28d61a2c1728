namespace Common.Objetos
{
    public class CotizacionesVigentesDTO
    {
    }
}
