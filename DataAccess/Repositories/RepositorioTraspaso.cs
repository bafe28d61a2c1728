/*
 * Persists a Traspaso, its ProductoTraspaso lines and the numbered trips (FlujoTraspaso rows) it
 * moves in. guardar inserts or updates the header and rewrites its lines, and buscar reads both
 * back. Trips per traspaso are numbered by nuevoViaje as the current maximum plus one.
 * regresarFlujoTraspasos rolls back to a trip and drops later ones, while updateFlujoTraspaso and
 * actualizarNumeroImpresion set trip estatus. All methods except actualizarNumeroImpresion,
 * cancelar and validarOrden take the connection to use.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioTraspaso : RepositorioBase, IRepositorioTraspaso
    {
        public void actualizarNumeroImpresion(long idTraspaso, string impresora, FlujoPedido estatusTraspaso, int numeroViaje)
        {
            // Both statements run in one call. The print counter goes up by one, and the new
            // estatus is written to the header and to trip numeroViaje only; other trips keep
            // theirs.
            ejecutar("UPDATE Traspaso SET numeroImpresion = numeroImpresion + 1, impresora = @impresora, estatus = @estatus WHERE idTraspaso = @idTraspaso; " +
                "UPDATE FlujoTraspaso SET estatus = @estatus WHERE idTraspaso = @idTraspaso AND numeroViaje = @numeroViaje",
                new { impresora, estatus = (int)estatusTraspaso, idTraspaso, numeroViaje });
        }

        public int asignarChofer(Traspaso traspaso, TipoConexion tipoConexion)
        {
            return ejecutar("UPDATE Traspaso SET chofer = @chofer WHERE idTraspaso = @idTraspaso", new { traspaso.chofer, traspaso.idTraspaso }, tipoConexion);
        }

        public Traspaso buscar(TraspasoDTO traspasoDTO, TipoConexion tipoConexion)
        {
            // Matches either the id or the consecutivo within the origin branch, with no guard for
            // id 0. If the two conditions hit different rows, only the first row leerPrimero
            // yields is used. The DTO itself is the parameter object.
            var traspaso = leerPrimero<Traspaso>("SELECT * FROM Traspaso WHERE idTraspaso = @idTraspaso OR (consecutivo = @consecutivo AND idSucursalOrigen = @idSucursalOrigen)",
                traspasoDTO, tipoConexion);
            if (traspaso != null)
                traspaso.productosTraspaso = leer<ProductoTraspaso>("SELECT idProducto, cantidad FROM ProductoTraspaso WHERE idTraspaso = @idTraspaso",
                    new { traspaso.idTraspaso }, tipoConexion);
            return traspaso;
        }

        public long cancelar(Traspaso traspaso)
        {
            // Returns the ejecutar result rather than an id. The estatus <> condition leaves an
            // already cancelled traspaso, and its earlier motivoCancelacion, unchanged.
            return ejecutar("UPDATE Traspaso SET estatus = @estatus, motivoCancelacion = @motivoCancelacion WHERE idTraspaso = @idTraspaso AND estatus <> @estatus",
                new { estatus = (int)FlujoPedido.Cancelado, traspaso.motivoCancelacion, traspaso.idTraspaso });
        }

        /// <summary>Guarda el traspaso nuevo con el siguiente consecutivo de su sucursal origen (una copia conserva id y consecutivo) o actualiza el existente y reemplaza sus productos.</summary>
        public TraspasoDTO guardar(Traspaso traspaso, TipoConexion tipoConexion)
        {
            // Id 0 goes straight to insert, because || skips actualizar. An existing id is updated
            // first and inserted only if actualizar returns 0, which is how a copy carrying its id
            // and consecutivo gets stored.
            if (traspaso.idTraspaso == 0 || actualizar(traspaso, tipoConexion) == 0)
            {
                // A consecutivo already set is kept. Otherwise it is the origin branch's maximum
                // plus one, for example 1 for a branch's first traspaso.
                if (traspaso.consecutivo == 0)
                    traspaso.consecutivo = primero<int>("SELECT COALESCE(MAX(consecutivo), 0) + 1 FROM Traspaso WHERE idSucursalOrigen = @idSucursalOrigen",
                        new { traspaso.idSucursalOrigen }, tipoConexion);
                agregar(traspaso, tipoConexion);
            }
            else
                ejecutar("DELETE FROM ProductoTraspaso WHERE idTraspaso = @idTraspaso", new { traspaso.idTraspaso }, tipoConexion);
            // On the update path the old lines were just deleted, so in both paths the stored
            // lines end up exactly those in productosTraspaso. An empty list leaves none.
            foreach (var producto in traspaso.productosTraspaso)
                ejecutar("INSERT INTO ProductoTraspaso (idTraspaso, idProducto, cantidad) VALUES (@idTraspaso, @idProducto, @cantidad)",
                    new { traspaso.idTraspaso, producto.idProducto, producto.cantidad }, tipoConexion);
            return new TraspasoDTO { idTraspaso = traspaso.idTraspaso, consecutivo = traspaso.consecutivo, idSucursalOrigen = traspaso.idSucursalOrigen, idSucursalDestino = traspaso.idSucursalDestino };
        }

        public int numeroViajesActual(long idTraspaso, TipoConexion tipoConexion)
        {
            // Returns the highest trip number, or 0 when there are no trips; trips 1 and 2 give 2.
            return primero<int>("SELECT COALESCE(MAX(numeroViaje), 0) FROM FlujoTraspaso WHERE idTraspaso = @idTraspaso", new { idTraspaso }, tipoConexion);
        }

        public List<FlujoTraspaso> obtenerFlujosTraspaso(long idTraspaso, TipoConexion tipoConexion)
        {
            return leer<FlujoTraspaso>("SELECT * FROM FlujoTraspaso WHERE idTraspaso = @idTraspaso ORDER BY numeroViaje", new { idTraspaso }, tipoConexion);
        }

        public FlujoTraspaso obtenerFlujoTraspaso(long idTraspaso, int numeroViaje, TipoConexion tipoConexion)
        {
            return leerPrimero<FlujoTraspaso>("SELECT * FROM FlujoTraspaso WHERE idTraspaso = @idTraspaso AND numeroViaje = @numeroViaje",
                new { idTraspaso, numeroViaje }, tipoConexion);
        }

        /// <summary>
        /// Shared by registrarFlujo and replicarFlujo. The new trip takes the current maximum plus
        /// one (3 after trips 1 and 2), starts as NOINICIADO, and is inserted before being
        /// returned.
        /// </summary>
        FlujoTraspaso nuevoViaje(long idTraspaso, bool esFaltante, TipoConexion tipoConexion)
        {
            var flujo = new FlujoTraspaso
            {
                idTraspaso = idTraspaso,
                numeroViaje = numeroViajesActual(idTraspaso, tipoConexion) + 1,
                estatus = FlujoPedido.NOINICIADO,
                esFaltante = esFaltante
            };
            agregar(flujo, tipoConexion);
            return flujo;
        }

        public FlujoTraspaso registrarFlujo(Traspaso traspaso, TipoConexion tipoConexion)
        {
            return nuevoViaje(traspaso.idTraspaso, false, tipoConexion);
        }

        /// <summary>Regresa el viaje al estatus dado y quita los viajes posteriores.</summary>
        public int regresarFlujoTraspasos(long idTraspaso, FlujoPedido estatus, int numeroViaje, TipoConexion tipoConexion)
        {
            // Example: with trips 1 to 3 and numeroViaje 1, trip 1 gets the given estatus and
            // trips 2 and 3 are deleted, so the next nuevoViaje numbers from 2 again.
            return ejecutar("UPDATE FlujoTraspaso SET estatus = @estatus WHERE idTraspaso = @idTraspaso AND numeroViaje = @numeroViaje; " +
                "DELETE FROM FlujoTraspaso WHERE idTraspaso = @idTraspaso AND numeroViaje > @numeroViaje",
                new { estatus = (int)estatus, idTraspaso, numeroViaje }, tipoConexion);
        }

        /// <summary>Abre otro viaje del traspaso a partir del flujo dado (por ejemplo, para enviar un faltante).</summary>
        public FlujoTraspaso replicarFlujo(FlujoTraspaso flujoTraspaso, bool esFaltante, TipoConexion tipoConexion)
        {
            return nuevoViaje(flujoTraspaso.idTraspaso, esFaltante, tipoConexion);
        }

        /// <summary>Actualiza el estatus del viaje dado, o de todos los viajes si no trae número de viaje; regresa el viaje como quedó.</summary>
        public FlujoTraspaso updateFlujoTraspaso(FlujoTraspaso flujoTraspaso, TipoConexion tipoConexion)
        {
            // numeroViaje 0 matches every trip of the traspaso; any other value matches that trip
            // only. motivoCancelacion is always overwritten with whatever the input carries.
            ejecutar("UPDATE FlujoTraspaso SET estatus = @estatus, motivoCancelacion = @motivoCancelacion WHERE idTraspaso = @idTraspaso AND (@numeroViaje = 0 OR numeroViaje = @numeroViaje)",
                new { estatus = (int)flujoTraspaso.estatus, flujoTraspaso.motivoCancelacion, flujoTraspaso.idTraspaso, flujoTraspaso.numeroViaje }, tipoConexion);
            // With numeroViaje 0, the row read back is the latest trip, so the caller gets a fresh
            // copy of one trip even after updating all of them.
            return obtenerFlujoTraspaso(flujoTraspaso.idTraspaso,
                flujoTraspaso.numeroViaje == 0 ? numeroViajesActual(flujoTraspaso.idTraspaso, tipoConexion) : flujoTraspaso.numeroViaje, tipoConexion);
        }

        public int validarOrden(long numeroOrden, long idSucursalDestino)
        {
            // Counts traspasos with this order number for the same destination, leaving cancelled
            // ones out. Any non-zero result means another live traspaso already uses it.
            return primero<int>("SELECT COUNT(*) FROM Traspaso WHERE numeroOrden = @numeroOrden AND idSucursalDestino = @idSucursalDestino AND estatus <> @estatus",
                new { numeroOrden, idSucursalDestino, estatus = (int)FlujoPedido.Cancelado });
        }
    }
}
