using System;

namespace DataAccess.Dao
{
    public class UsuarioDao
    {
        public bool cambiarpassword(long idUsuario)
        {
            throw new NotImplementedException();
        }

        public bool login(string usuario, string password)
        {
            throw new NotImplementedException();
        }
    }
}
