namespace Common.Entities
{
    public class ConceptoNomina
    {
    }
}
