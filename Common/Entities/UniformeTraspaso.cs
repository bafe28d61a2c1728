namespace Common.Entities
{
    public class UniformeTraspaso
    {
        public long idUniforme { get; set; }
        public double cantidad { get; set; }
    }
}
