using System;

namespace Common.Utils
{
    public class Listas
    {
        internal static object rfcGenericos()
        {
            throw new NotImplementedException();
        }
    }
}
