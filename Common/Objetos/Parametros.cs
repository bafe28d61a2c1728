namespace Common.Objetos
{
    public static class Parametros
    {
        public static string AFECTAR_INTERNET { get; set; }
        public static string AFECTAR_INTERNET_USUARIOS { get; set; }
        public static string AFECTAR_INTERNET_PRODUCTOS { get; set; }
        public static string AFECTAR_INTERNET_COLONIAS { get; set; }
        public static string AFECTAR_INTERNET_EMPLEADOS { get; set; }
        public static string AFECTAR_INTERNET_CLIENTES { get; set; }
        public static string AFECTAR_INTERNET_PROVEEDORES { get; set; }
        public static string AFECTAR_INTERNET_CAMIONES { get; set; }
        public static string AFECTAR_INTERNET_UBICACIONES { get; set; }
        public static string AFECTAR_INTERNET_SUCURSALES { get; set; }
        public static string CARGO_REINCORPORACION_INCAPACIDAD { get; set; }
    }
}
