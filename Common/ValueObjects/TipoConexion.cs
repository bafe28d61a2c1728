namespace Common.ValueObjects
{
    /// <summary>
    /// Modos de conexión. Los nombres que sólo difieren en mayúsculas son el mismo valor.
    /// Cada modo toma su cadena de conexión del ajuste CONEXION_{NOMBRE EN MAYÚSCULAS}.
    /// </summary>
    public enum TipoConexion
    {
        LOCAL,
        Local = LOCAL,
        local = LOCAL,
        WEB,
        INTERNET,
        internet = INTERNET,
        Remota,
        remota = Remota,
        SERVIDORLOCAL,
        servidorLocal = SERVIDORLOCAL,
        SERVIDOREXTERNO,
        BaseDatosRemota,
        BaseDatabase,
        Interna,
        CLOUD,
        Nube = CLOUD,
        MIGRADO,
        MySQL,
        SQLServer,
        ONLINE,
        SCRIPT
    }
}
