/*
 * Defines access to Telefono records listed by idEntidad, and every member takes a TipoConexion.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioTelefono
    {
        long entityAdd(Telefono telefono, TipoConexion tipoConexion);
        /// <summary>
        /// Removes by idTelefono alone and returns an int.
        /// </summary>
        int entityRemove(long idTelefono, TipoConexion tipoConexion);
        long entityUpdate(Telefono telefono, TipoConexion tipoConexion);
        Telefono telefonoPorId(long idTelefono, TipoConexion tipoConexion);
        IEnumerable<Telefono> telefonosEntidad(long idEntidad, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the phone text together with the record's own idTelefono, and returns a long
        /// rather than a bool.
        /// </summary>
        long validarTelefonoExistente(string telefono, long idTelefono, TipoConexion tipoConexion);
    }
}
