/*
 * Passes login checks and password change requests straight to a data access object created with
 * each instance.
 */
using DataAccess.Dao;

namespace Domain
{
    /// <summary>
    /// model
    /// </summary>
    public class UsuarioModelo_
    {
        
        private UsuarioDao usuarioDao = new UsuarioDao();

        public bool login (string usuario, string password)
            {
                return  usuarioDao.login(usuario, password);         
            }
        public bool cambiarpassword(int idUsuario)
        {
            return usuarioDao.cambiarpassword(idUsuario);
        }
    }
}
