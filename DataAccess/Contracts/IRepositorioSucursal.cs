/*
 * Defines access to Sucursal records. Only entityAdd and entityUpdate take a TipoConexion;
 * catalogo, entityList and sucursalPorId take no connection argument.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioSucursal
    {
        IEnumerable<Sucursal> catalogo(bool esCombo);
        long entityAdd(Sucursal sucursal, TipoConexion tipoConexion);
        IEnumerable<Sucursal> entityList();
        long entityUpdate(Sucursal sucursal, TipoConexion tipoConexion);
        Sucursal sucursalPorId(long idSucursal);
    }
}
