using System;

namespace DataAccess.Dao
{
    public class UsuarioDao
    {
        internal bool cambiarpassword(int idUsuario)
        {
            throw new NotImplementedException();
        }

        internal bool login(string usuario, string password)
        {
            throw new NotImplementedException();
        }
    }
}
