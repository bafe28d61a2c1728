/*
 * Mirrors the Traspaso repository for TraspasoUniforme rows, their UniformeTraspaso lines and
 * FlujoTraspasoUniforme trips, with differences. guardar only inserts and takes the origin branch
 * from UsuarioLoginCache. buscar looks up by id only. Trip rollback keeps later trips.
 * updateFlujoTraspaso hands back its input instead of rereading it.
 */
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioTraspasoUniforme : RepositorioBase, IRepositorioTraspasoUniforme
    {
        public void actualizarNumeroImpresion(long idTraspaso, string impresora, EstatusVentas estatusTraspaso)
        {
            // Raises the print counter and sets the printer and estatus on the header only; no
            // trip row is touched here.
            ejecutar("UPDATE TraspasoUniforme SET numeroImpresion = numeroImpresion + 1, impresora = @impresora, estatus = @estatus WHERE idTraspasoUniforme = @idTraspaso",
                new { idTraspaso, impresora, estatus = (int)estatusTraspaso });
        }

        public int asignarChofer(TraspasoUniforme traspaso, TipoConexion tipoConexion)
        {
            return ejecutar("UPDATE TraspasoUniforme SET chofer = @chofer WHERE idTraspasoUniforme = @idTraspasoUniforme",
                new { traspaso.chofer, traspaso.idTraspasoUniforme }, tipoConexion);
        }

        public TraspasoUniforme buscar(TraspasoDTO traspasoDTO, TipoConexion tipoConexion)
        {
            // Only traspasoDTO.idTraspaso is used; the consecutivo and branches in the DTO are
            // ignored.
            TraspasoUniforme traspaso = leerPrimero<TraspasoUniforme>("SELECT * FROM TraspasoUniforme WHERE idTraspasoUniforme = @idTraspaso",
                new { traspasoDTO.idTraspaso }, tipoConexion);
            if (traspaso != null)
            {
                traspaso.productosTraspaso = leer<UniformeTraspaso>("SELECT * FROM UniformeTraspaso WHERE idTraspasoUniforme = @idTraspaso",
                    new { traspasoDTO.idTraspaso }, tipoConexion);
            }
            return traspaso;
        }

        public long cancelar(TraspasoUniforme traspaso)
        {
            // There is no estatus guard, so cancelling an already cancelled traspaso overwrites
            // motivoCancelacion and still returns its id when ejecutar reports more than 0.
            return ejecutar("UPDATE TraspasoUniforme SET estatus = @cancelada, motivoCancelacion = @motivoCancelacion WHERE idTraspasoUniforme = @idTraspasoUniforme",
                new { cancelada = (int)EstatusVentas.CANCELADA, traspaso.motivoCancelacion, traspaso.idTraspasoUniforme }) > 0 ? traspaso.idTraspasoUniforme : 0;
        }

        /// <summary>
        /// Guarda el traspaso con sus uniformes; sale de la sucursal actual.
        /// </summary>
        public TraspasoDTO guardar(TraspasoUniforme traspaso, TipoConexion tipoConexion)
        {
            // The id agregar returns is copied onto every line before that line is inserted, so
            // each line points at this header.
            long id = agregar(traspaso, tipoConexion);
            foreach (UniformeTraspaso uniforme in traspaso.productosTraspaso)
            {
                uniforme.idTraspasoUniforme = id;
                agregar(uniforme, tipoConexion);
            }
            // idSucursalOrigen comes from the logged-in branch, or 0 when none is cached. No
            // consecutivo is assigned, so the DTO's stays at its default.
            return new TraspasoDTO { idTraspaso = id, idSucursalOrigen = UsuarioLoginCache.sucursalActual?.idSucursal ?? 0, idSucursalDestino = traspaso.idSucursalDestino };
        }

        public int numeroViajesActual(long idTraspaso, TipoConexion tipoConexion)
        {
            // Returns 0 when no trips exist, so the first trip opened gets number 1.
            return primero<int>("SELECT COALESCE(MAX(numeroViaje), 0) FROM FlujoTraspasoUniforme WHERE idTraspasoUniforme = @idTraspaso", new { idTraspaso }, tipoConexion);
        }

        public List<FlujoTraspasoUniforme> obtenerFlujosTraspaso(long idTraspaso, TipoConexion tipoConexion)
        {
            return leer<FlujoTraspasoUniforme>("SELECT * FROM FlujoTraspasoUniforme WHERE idTraspasoUniforme = @idTraspaso ORDER BY numeroViaje",
                new { idTraspaso }, tipoConexion);
        }

        public FlujoTraspasoUniforme obtenerFlujoTraspaso(long idTraspaso, int numeroViaje, TipoConexion tipoConexion)
        {
            return leerPrimero<FlujoTraspasoUniforme>("SELECT * FROM FlujoTraspasoUniforme WHERE idTraspasoUniforme = @idTraspaso AND numeroViaje = @numeroViaje",
                new { idTraspaso, numeroViaje }, tipoConexion);
        }

        public FlujoTraspasoUniforme registrarFlujo(TraspasoUniforme traspaso, TipoConexion tipoConexion)
        {
            // Opens the first or next trip through replicarFlujo, using a flujo that carries only
            // the traspaso id.
            return replicarFlujo(new FlujoTraspasoUniforme { idTraspasoUniforme = traspaso.idTraspasoUniforme }, false, tipoConexion);
        }

        public int regresarFlujoTraspasos(long idTraspaso, FlujoPedido estatus, int numeroViaje, TipoConexion tipoConexion)
        {
            // Only the given trip's estatus changes and later trips stay. So the next
            // replicarFlujo still numbers after the highest trip, for example 4 after trips 1 to
            // 3.
            return ejecutar("UPDATE FlujoTraspasoUniforme SET estatus = @estatus WHERE idTraspasoUniforme = @idTraspaso AND numeroViaje = @numeroViaje",
                new { idTraspaso, estatus = (int)estatus, numeroViaje }, tipoConexion);
        }

        /// <summary>
        /// Abre el siguiente viaje del traspaso, sin iniciar; esFaltante marca el viaje que lleva lo que faltó.
        /// </summary>
        public FlujoTraspasoUniforme replicarFlujo(FlujoTraspasoUniforme flujoTraspaso, bool esFaltante, TipoConexion tipoConexion)
        {
            FlujoTraspasoUniforme flujo = new FlujoTraspasoUniforme
            {
                idTraspasoUniforme = flujoTraspaso.idTraspasoUniforme,
                numeroViaje = numeroViajesActual(flujoTraspaso.idTraspasoUniforme, tipoConexion) + 1,
                estatus = FlujoPedido.NOINICIADO,
                esFaltante = esFaltante
            };
            agregar(flujo, tipoConexion);
            return flujo;
        }

        /// <summary>
        /// Cambia el estatus y el motivo del viaje indicado, o de todos los viajes del traspaso si no trae número de viaje.
        /// </summary>
        public FlujoTraspasoUniforme updateFlujoTraspaso(FlujoTraspasoUniforme flujoTraspaso, TipoConexion tipoConexion)
        {
            // numeroViaje 0 updates every trip of the traspaso, and motivoCancelacion is
            // overwritten with whatever the input carries.
            ejecutar("UPDATE FlujoTraspasoUniforme SET estatus = @estatus, motivoCancelacion = @motivoCancelacion"
                + " WHERE idTraspasoUniforme = @idTraspasoUniforme AND (@numeroViaje = 0 OR numeroViaje = @numeroViaje)",
                new { estatus = (int)flujoTraspaso.estatus, flujoTraspaso.motivoCancelacion, flujoTraspaso.idTraspasoUniforme, flujoTraspaso.numeroViaje }, tipoConexion);
            // The input is returned as given, not reread, so with numeroViaje 0 it still says 0
            // rather than naming a trip.
            return flujoTraspaso;
        }

        public int validarOrden(long numeroOrden, long idSucursalDestino)
        {
            // Counts live traspasos with this order number and destination. Cancelled ones,
            // compared by the EstatusVentas value, are left out.
            return primero<int>("SELECT COUNT(*) FROM TraspasoUniforme WHERE numeroOrden = @numeroOrden AND idSucursalDestino = @idSucursalDestino AND estatus <> @cancelada",
                new { numeroOrden, idSucursalDestino, cancelada = (int)EstatusVentas.CANCELADA });
        }
    }
}
