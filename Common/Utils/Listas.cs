using System.Collections.Generic;
using System;

namespace Common.Utils
{
    public static class Listas
    {
        public static List<string> rfcGenericos()
        {
            throw new NotImplementedException();
        }
    }
}
