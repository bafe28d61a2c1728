/*
 * Records cash withdrawals and keeps a per-user running total in RetiroDiario, keyed by
 * identificador, branch and usuarioReportar. guardarRetiroDiario adds to that total or creates it,
 * and guardarRetiro inserts a withdrawal and subtracts its amount from the matching total. The
 * total therefore reflects additions minus withdrawals only when both go through these methods.
 * detallesIngresos reads the payments of a user for a day identified by the same kind of number.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioRetiro : RepositorioBase, IRepositorioRetiro
    {
        public long entityAdd(Retiro retiro, TipoConexion tipoConexion)
        {
            return agregar(retiro, tipoConexion);
        }

        /// <summary>
        /// Guarda el retiro y lo descuenta del efectivo del retiro diario de su usuario.
        /// </summary>
        public int guardarRetiro(Retiro retiro, TipoConexion tipoConexion)
        {
            // The subtraction below touches only an existing RetiroDiario row with the same
            // identificador, branch and user; when there is none, the withdrawal is stored and no
            // total changes. retiro.sucursal must not be null.
            agregar(retiro, tipoConexion);
            ejecutar("UPDATE RetiroDiario SET montoActual = montoActual - @monto WHERE identificador = @identificador AND idSucursal = @idSucursal AND usuarioReportar = @usuarioReportar",
                new { retiro.monto, retiro.identificador, retiro.sucursal.idSucursal, retiro.usuarioReportar }, tipoConexion);
            return (int)retiro.idRetiro;
        }

        /// <summary>
        /// Suma montoAumentar al retiro diario del usuario en la sucursal y el día; si no hay, lo crea con montoActual.
        /// </summary>
        public RetiroDiario guardarRetiroDiario(RetiroDiario retiroDiario, TipoConexion tipoConexion)
        {
            // The lookup uses the same three keys as buscarRetiroDiario. A new row is inserted
            // with whatever montoActual the object carries, while montoAumentar is used only when
            // a row already exists.
            var existente = buscarRetiroDiario(retiroDiario, tipoConexion);
            if (existente == null)
                agregar(retiroDiario, tipoConexion);
            else
                ejecutar("UPDATE RetiroDiario SET montoActual = montoActual + @montoAumentar, usuarioModificacion = @usuarioModificacion, fechaModificacion = @fechaModificacion " +
                    "WHERE idRetiroDiario = @idRetiroDiario", new { existente.idRetiroDiario, retiroDiario.montoAumentar, retiroDiario.usuarioModificacion, retiroDiario.fechaModificacion }, tipoConexion);
            // The row is read again so the caller gets the stored values, including the updated
            // montoActual.
            return buscarRetiroDiario(retiroDiario, tipoConexion);
        }

        public RetiroDiario buscarRetiroDiario(RetiroDiario retiroDiario, TipoConexion tipoConexion)
        {
            return leerPrimero<RetiroDiario>("SELECT * FROM RetiroDiario WHERE identificador = @identificador AND idSucursal = @idSucursal AND usuarioReportar = @usuarioReportar",
                new { retiroDiario.identificador, retiroDiario.sucursal.idSucursal, retiroDiario.usuarioReportar }, tipoConexion);
        }

        public IEnumerable<Retiro> buscarRetirosDiarios(RetiroDiario retiroDiario, TipoConexion tipoConexion)
        {
            // Filters by identificador and branch only, so the withdrawals of every user in that
            // branch are returned.
            return leer<Retiro>("SELECT * FROM Retiro WHERE identificador = @identificador AND idSucursal = @idSucursal ORDER BY idRetiro",
                new { retiroDiario.identificador, retiroDiario.sucursal.idSucursal }, tipoConexion);
        }

        public int actualizarNumeroImpresion(Retiro retiro, TipoConexion tipoConexion)
        {
            return ejecutar("UPDATE Retiro SET numeroImpresion = numeroImpresion + 1 WHERE idRetiro = @idRetiro", new { retiro.idRetiro }, tipoConexion);
        }

        public List<DetalleIngreso> detallesIngresos(int identificador, string usuarioCorte, TipoConexion tipoConexion)
        {
            // The number is padded to six digits and compared with the payment date formatted as
            // two-digit year, month and day; for example 90101 becomes "090101".
            return leer<DetalleIngreso>("SELECT elemento, idElemento, consecutivoElemento, idFormaPago, monto, fecha FROM Pago " +
                "WHERE DATE_FORMAT(fecha, '%y%m%d') = @identificador AND usuarioReportar = @usuarioCorte ORDER BY idPago",
                new { identificador = identificador.ToString("000000"), usuarioCorte }, tipoConexion);
        }
    }
}
