namespace Common.Entities
{
    public class UsuarioConcepto
    {
    }
}
