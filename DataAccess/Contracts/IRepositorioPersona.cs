using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioPersona
    {
        int entityAdd(Persona persona, TipoConexion tipoConexion);
        int entityUpdate(Persona persona, TipoConexion tipoConexion);
        Persona personaPorId(long idPersona, TipoConexion tipoConexion);
    }
}
