/*
 * Defines login, authorization and permissions keyed by a usuario string. Only obtenerPermisos and
 * obtenerSucursales take a TipoConexion. login, autorizar and validacionPassword return strings
 * rather than booleans.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioSeguridad
    {
        void asignarPermiso(string usuario, string permiso);
        string autorizar(string usuario, string password, string permisoValidar);
        void eliminarPermiso(string usuario, string permiso);
        IEnumerable<Permiso> listaMenusPermisos(string padre);
        string login(string usuario, string password);
        List<string> obtenerPermisos(string username, TipoConexion tipoConexion);
        List<string> obtenerSucursales(string usuario, TipoConexion tipoConexion);
        string validacionPassword(string usuario, string password);
    }
}
