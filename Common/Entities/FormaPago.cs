namespace Common.Entities
{
    public class FormaPago
    {
        public int idFormaPago { get; set; }
    }
}
