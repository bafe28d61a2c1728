/*
 * Reads and writes rental rows in Renta and their trip rows in FlujoRenta through the base
 * repository helpers ejecutar, leerPrimero, primero and agregar. Numbering is computed in SQL as
 * the current maximum plus one: guardar assigns the next rental consecutivo, and registrarFlujo
 * assigns the next numeroViaje within one rental.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioRenta : RepositorioBase, IRepositorioRenta
    {
        public void actualizarNumeroImpresion(long idRenta, string impresora, EstatusVentas estatusRemision)
        {
            ejecutar("UPDATE Renta SET numeroImpresion = numeroImpresion + 1, impresora = @impresora, estatus = @estatusRemision WHERE idRenta = @idRenta",
                new { idRenta, impresora, estatusRemision });
        }

        /// <summary>
        /// Matches by idRenta, and consecutivo is consulted only when idRenta is 0. So idRenta 0
        /// with consecutivo 15 finds the rental whose folio is 15, while any nonzero idRenta
        /// ignores consecutivo.
        /// </summary>
        public Renta buscar(RentaDTO rentaDTO, TipoConexion tipoConexion)
        {
            return leerPrimero<Renta>("SELECT * FROM Renta WHERE idRenta = @idRenta OR (@idRenta = 0 AND consecutivo = @consecutivo)",
                new { rentaDTO.idRenta, rentaDTO.consecutivo }, tipoConexion);
        }

        public long cancelar(Renta renta, TipoConexion tipoConexion)
        {
            // The estatus guard makes a second cancel update no row, so that call returns 0
            // instead of the id.
            return ejecutar("UPDATE Renta SET estatus = @cancelada, motivoCancelacion = @motivoCancelacion WHERE idRenta = @idRenta AND estatus <> @cancelada",
                new { renta.idRenta, renta.motivoCancelacion, cancelada = EstatusVentas.CANCELADA }, tipoConexion) > 0 ? renta.idRenta : 0;
        }

        public RentaDTO guardar(Renta renta, TipoConexion tipoConexion)
        {
            if (renta.consecutivo == 0)
                renta.consecutivo = primero<int>("SELECT COALESCE(MAX(consecutivo), 0) + 1 FROM Renta", null, tipoConexion);
            agregar(renta, tipoConexion);
            return new RentaDTO { idRenta = renta.idRenta, consecutivo = renta.consecutivo };
        }

        public bool pagar(long idRenta, string usuarioPago, long sucursalPago, EstatusVentas estatus, TipoConexion tipoConexion)
        {
            // pagado is computed in SQL and is true only when the new estatus is PAGADO or
            // LIQUIDADA; the method reports whether any row was updated.
            return ejecutar("UPDATE Renta SET estatus = @estatus, pagado = @estatus IN (@pagado, @liquidada), usuarioPago = @usuarioPago, idSucursalPago = @sucursalPago WHERE idRenta = @idRenta",
                new { idRenta, usuarioPago, sucursalPago, estatus, pagado = EstatusVentas.PAGADO, liquidada = EstatusVentas.LIQUIDADA }, tipoConexion) > 0;
        }

        public FlujoRemision registrarFlujo(Renta renta, TipoConexion tipoConexion)
        {
            // Trip numbers restart per rental: the first flow row for a rental gets numeroViaje 1.
            var flujo = new FlujoRemision { idRemision = renta.idRenta, estatus = FlujoPedido.NOINICIADO,
                numeroViaje = primero<int>("SELECT COALESCE(MAX(numeroViaje), 0) + 1 FROM FlujoRenta WHERE idRemision = @idRenta", new { renta.idRenta }, tipoConexion) };
            agregar(flujo, tipoConexion, "FlujoRenta");
            return flujo;
        }

        public FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision, TipoConexion tipoConexion)
        {
            // A numeroViaje of 0 updates every trip of the rental; any other value updates only
            // that trip.
            ejecutar("UPDATE FlujoRenta SET estatus = @estatus, motivoCancelacion = @motivoCancelacion WHERE idRemision = @idRemision AND (@numeroViaje = 0 OR numeroViaje = @numeroViaje)",
                flujoRemision, tipoConexion);
            return flujoRemision;
        }
    }
}
