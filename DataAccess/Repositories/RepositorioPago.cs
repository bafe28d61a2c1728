/*
 * Records payments, consolidated payments, reversals and the daily withdrawal balance per user.
 * Consolidation inserts a header row, then stamps its id on each element row. The withdrawal
 * methods key RetiroDiario rows by a yyMMdd number built from the date and by the reporting user;
 * the adjustment changes one row and then re-reads the summed balance. Those withdrawal queries
 * pass no connection type.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;
using System.Collections.Generic;
using System.Data;

namespace DataAccess.Repositories
{
    public class RepositorioPago : RepositorioBase, IRepositorioPago
    {
        /// <summary>
        /// Shared filter for one day and one user; the usuarioCreacion parameter is compared
        /// against the usuarioReportar column.
        /// </summary>
        const string retiroDiarioUsuario = " WHERE identificador = @identificador AND usuarioReportar = @usuarioCreacion";

        public bool pagar(IEnumerable<Pago> pagos, TipoConexion tipoConexion)
        {
            // Each payment is inserted separately; true is returned once the loop finishes, and an
            // exception stops the remaining inserts.
            foreach (var pago in pagos)
                agregar(pago, tipoConexion);
            return true;
        }

        public DataTable pagosElemento(long idElemento, TipoConexion tipoConexion)
        {
            return tabla("SELECT * FROM Pago WHERE idElemento = @idElemento ORDER BY idPago", new { idElemento }, tipoConexion);
        }

        public long pagoConsolidado(List<PagoConsolidado> elementosPagar, TipoConexion tipoConexion)
        {
            // The header holds only the creation time; its generated id groups the element rows
            // inserted next.
            long idPagoConsolidado = insertar("INSERT INTO PagoConsolidado (fecha) VALUES (NOW())", null, tipoConexion);
            foreach (var elemento in elementosPagar)
            {
                elemento.idPagoConsolidado = idPagoConsolidado;
                // Written under the PagoConsolidadoElemento name, the table that the query below
                // reads these rows from.
                agregar(elemento, tipoConexion, "PagoConsolidadoElemento");
            }
            return idPagoConsolidado;
        }

        public DataTable buscarPagoConsolidado(long idElemento, TipoConexion tipoConexion)
        {
            // Returns every row of each consolidated payment containing the element, so the other
            // elements paid with it appear as well.
            return tabla("SELECT idPagoConsolidado, idElemento, elemento, consecutivoElemento, monto FROM PagoConsolidadoElemento WHERE idPagoConsolidado IN " +
                "(SELECT idPagoConsolidado FROM PagoConsolidadoElemento WHERE idElemento = @idElemento) ORDER BY idPagoConsolidadoElemento", new { idElemento }, tipoConexion);
        }

        public void eliminarPago(long idElemento, Elemento elemento, int consecutivo, long idSucursal, TipoConexion tipoConexion)
        {
            ejecutar("DELETE FROM Pago WHERE idElemento = @idElemento AND elemento = @elemento AND consecutivoElemento = @consecutivo AND idSucursal = @idSucursal",
                new { idElemento, elemento, consecutivo, idSucursal }, tipoConexion);
        }

        public void eliminarPagoConsolidado(long idElemento, Elemento elemento, int consecutivo, long idSucursal, long idPagoConsolidado, double totalElemento, TipoConexion tipoConexion)
        {
            ejecutar("DELETE FROM PagoConsolidadoElemento WHERE idPagoConsolidado = @idPagoConsolidado AND idElemento = @idElemento AND elemento = @elemento AND consecutivoElemento = @consecutivo",
                new { idElemento, elemento, consecutivo, idPagoConsolidado }, tipoConexion);
        }

        public bool elementoPagado(long idElemento, Elemento elemento, int consecutivoElemento, TipoConexion tipoConexion)
        {
            // True when at least one payment exists for that element, kind and consecutive number.
            return primero<long>("SELECT COUNT(*) FROM Pago WHERE idElemento = @idElemento AND elemento = @elemento AND consecutivoElemento = @consecutivoElemento",
                new { idElemento, elemento, consecutivoElemento }, tipoConexion) > 0;
        }

        public int despago(Despago despago, TipoConexion tipoConexion)
        {
            return (int)agregar(despago, tipoConexion);
        }

        public Despago despago(long idDespago, TipoConexion tipoConexion)
        {
            return leerPrimero<Despago>("SELECT * FROM Despago WHERE idDespago = @idDespago", new { idDespago }, tipoConexion);
        }

        public DataTable usuariosAjusteRetiro(DateTime fechaRetiro)
        {
            // One row per user with the summed current amount for that day.
            return tabla("SELECT usuarioReportar AS usuario, SUM(montoActual) AS montoDisponible FROM RetiroDiario WHERE identificador = @identificador GROUP BY usuarioReportar ORDER BY usuarioReportar",
                new { identificador = identificador(fechaRetiro) });
        }

        public double montoDisponibleRetiro(DateTime fechaRetiro, string usuarioCreacion)
        {
            // COALESCE makes a user with no rows for the day return 0 instead of null.
            return primero<double>("SELECT COALESCE(SUM(montoActual), 0) FROM RetiroDiario" + retiroDiarioUsuario, new { identificador = identificador(fechaRetiro), usuarioCreacion });
        }

        public double ajustarMontoDisponibleRetiro(DateTime fechaRetiro, string usuarioCreacion, double montoAjuste)
        {
            // Only the row with the lowest id receives the adjustment; a negative amount
            // subtracts. E.g. rows of 100 and 50 adjusted by -30 become 70 and 50, and the method
            // returns 120.
            ejecutar("UPDATE RetiroDiario SET montoActual = montoActual + @montoAjuste, fechaModificacion = NOW()" + retiroDiarioUsuario + " ORDER BY idRetiroDiario LIMIT 1",
                new { identificador = identificador(fechaRetiro), usuarioCreacion, montoAjuste });
            return montoDisponibleRetiro(fechaRetiro, usuarioCreacion);
        }

        static int identificador(DateTime fecha)
        {
            // Two-digit year, month and day digits are concatenated and parsed, giving at most a
            // six-digit number that matches the identificador column.
            return int.Parse(fecha.ToString("yyMMdd"));
        }
    }
}
