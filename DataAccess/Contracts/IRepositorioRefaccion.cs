/*
 * Defines access to Refaccion records and to RefaccionServicio entries, which refaccionesServicio
 * lists by idServicioCamion. catalogo, categoriaRefaccion and entityList take no TipoConexion;
 * every other member does.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioRefaccion
    {
        int actualizarCantidadServicioRefaccion(RefaccionServicio refaccionServicio, TipoConexion tipoConexion);
        IEnumerable<Refaccion> catalogo(bool esCombo);
        List<CategoriaRefaccion> categoriaRefaccion();
        int eliminarServicioRefaccion(RefaccionServicio refaccionServicio, TipoConexion tipoConexion);
        long entityAdd(Refaccion refaccion, TipoConexion tipoConexion);
        IEnumerable<Refaccion> entityList();
        long entityUpdate(Refaccion refaccion, TipoConexion tipoConexion);
        long guardarRefaccionServicio(RefaccionServicio refaccionServicio, TipoConexion tipoConexion);
        List<RefaccionServicio> refaccionesServicio(long idServicioCamion, TipoConexion tipoConexion);
        Refaccion refaccionPorId(long idRefaccion, TipoConexion tipoConexion);
        /// <summary>
        /// Takes idRefaccion alongside the codigo, and returns a bool.
        /// </summary>
        bool validarCodigoExistente(string codigo, long idRefaccion, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a whole RefaccionServicio and returns a bool. guardarRefaccionServicio takes the
        /// same type and returns a long.
        /// </summary>
        bool validarRefaccionServicio(RefaccionServicio refaccionServicio, TipoConexion tipoConexion);
    }
}
