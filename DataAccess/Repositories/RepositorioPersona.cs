/*
 * Persona records: inserts and updates go through the base helpers, and personaPorId reads the
 * first Persona row with the given id on the chosen connection.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioPersona : RepositorioBase, IRepositorioPersona
    {
        public long entityAdd(Persona persona, TipoConexion tipoConexion)
        {
            return agregar(persona, tipoConexion);
        }

        public long entityUpdate(Persona persona, TipoConexion tipoConexion)
        {
            return actualizar(persona, tipoConexion);
        }

        public Persona personaPorId(long idPersona, TipoConexion tipoConexion)
        {
            return leerPrimero<Persona>("SELECT * FROM Persona WHERE idPersona = @idPersona", new { idPersona }, tipoConexion);
        }
    }
}
