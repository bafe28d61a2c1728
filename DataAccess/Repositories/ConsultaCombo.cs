namespace DataAccess.Repositories
{
    /// <summary>
    /// Consulta de un catálogo (id y descripción) con el filtro dado; como combo (@esCombo) lleva primero la opción "Seleccione" con id 0.
    /// </summary>
    static class ConsultaCombo
    {
        public static string sql(string tabla, string filtro = "estatus = 1")
        {
            return string.Format("SELECT 0 AS id{0}, 'Seleccione' AS descripcion FROM DUAL WHERE @esCombo UNION ALL " +
                "SELECT id{0}, descripcion FROM {0} WHERE {1} ORDER BY id{0}", tabla, filtro);
        }
    }
}
