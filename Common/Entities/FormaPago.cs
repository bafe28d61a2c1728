namespace Common.Entities
{
    public class FormaPago
    {
        public long idFormaPago { get; set; }
    }
}
