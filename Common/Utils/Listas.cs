using System.Collections.Generic;

namespace Common.Utils
{
    public static class Listas
    {
        /// <summary>
        /// RFC genéricos del SAT: público en general y residentes en el extranjero; los comparten muchos clientes.
        /// </summary>
        public static List<string> rfcGenericos()
        {
            return new List<string> { "XAXX010101000", "XEXX010101000" };
        }
    }
}
