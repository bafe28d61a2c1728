namespace Common.ValueObjects
{
    public enum TipoConexion
    {
        WEB,
        Local,
        Remota,
        SCRIPT,
        BaseDatosRemota,
        BaseDatabase,
        Interna,
        INTERNET,
        LOCAL,
        internet,
        servidorLocal,
        CLOUD,
        Nube,
        MIGRADO,
        remota,
        local,
        MySQL,
        SERVIDORLOCAL,
        SERVIDOREXTERNO,
        SQLServer,
        ONLINE
    }
}
