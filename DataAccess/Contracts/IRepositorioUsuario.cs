/*
 * Declares Usuario storage: single-field updates of atiende and password that report success as
 * bool, insert and update returning an id, a full list, lookup by id, and the names of users in
 * any given puesto.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioUsuario
    {
        bool actualizarAtiende(long idUsuario, string atiende);
        bool actualizarPassword(long idUsuario, string password);
        long entityAdd(Usuario usuario, TipoConexion tipoConexion);
        IEnumerable<Usuario> entityList();
        long entityUpdate(Usuario usuario, TipoConexion tipoConexion);
        Usuario usuarioPorId(long idUsuario, TipoConexion tipoConexion);
        IEnumerable<string> usuariosPorPuesto(List<int> puestos, bool esCombo);
    }
}
