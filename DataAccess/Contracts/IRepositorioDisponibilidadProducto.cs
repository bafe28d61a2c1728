/*
 * Declares the DisponibilidadProducto repository: catalogo and entityList read with no
 * TipoConexion, and add and update write through one and return a long.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioDisponibilidadProducto
    {
        IEnumerable<DisponibilidadProducto> catalogo(bool esCombo);
        long entityAdd(DisponibilidadProducto disponibilidadProducto, TipoConexion tipoConexion);
        IEnumerable<DisponibilidadProducto> entityList();
        long entityUpdate(DisponibilidadProducto disponibilidadProducto, TipoConexion tipoConexion);
    }
}
