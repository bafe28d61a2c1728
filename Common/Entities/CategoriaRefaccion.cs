namespace Common.Entities
{
    public class CategoriaRefaccion
    {
    }
}
