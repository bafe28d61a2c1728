/*
 * Defines access to Retiro records, RetiroDiario groups and DetalleIngreso rows. Every member
 * takes a TipoConexion.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioRetiro
    {
        int actualizarNumeroImpresion(Retiro retiro, TipoConexion tipoConexion);
        RetiroDiario buscarRetiroDiario(RetiroDiario retiroDiario, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a RetiroDiario and returns Retiro entries. buscarRetiroDiario returns the
        /// RetiroDiario itself.
        /// </summary>
        IEnumerable<Retiro> buscarRetirosDiarios(RetiroDiario retiroDiario, TipoConexion tipoConexion);
        List<DetalleIngreso> detallesIngresos(int identificador, string usuarioCorte, TipoConexion tipoConexion);
        /// <summary>
        /// Returns a long. guardarRetiro takes the same Retiro and returns an int.
        /// </summary>
        long entityAdd(Retiro retiro, TipoConexion tipoConexion);
        int guardarRetiro(Retiro retiro, TipoConexion tipoConexion);
        RetiroDiario guardarRetiroDiario(RetiroDiario retiroDiario, TipoConexion tipoConexion);
    }
}
