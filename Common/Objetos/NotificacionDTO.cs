namespace Common.Objetos
{
    public class NotificacionDTO
    {
    }
}
