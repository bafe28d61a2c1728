/*
 * Moves and checks data between a branch and another base. It reads the branch's shipments,
 * remisiones and traspasos, logs which ones were read in LecturaSucursal, and inserts remisiones
 * missing from the target base. It also compares shipments against TipoConexion.BaseDatosRemota.
 * Some methods take a TipoConexion and others call the helpers without one, so the signature
 * decides which base a call uses. It also refreshes ProductoSucursal stock and exposes inventory,
 * price and order tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioMovimientoSucursal : RepositorioBase, IRepositorioMovimientoSucursal
    {
        public int actualizarExistencia(long idSucursal)
        {
            // Inner join: only products that have an Existencia row for the same branch are
            // updated; the others keep their existencia.
            return ejecutar("UPDATE ProductoSucursal ps JOIN Existencia e ON e.idProducto = ps.idProducto AND e.idSucursal = ps.idSucursal "
                + "SET ps.existencia = e.existencia WHERE ps.idSucursal = @idSucursal", new { idSucursal });
        }

        public long entityAdd(MovimientoSucursal movimientoSucursal, TipoConexion tipoConexion)
        {
            return agregar(movimientoSucursal, tipoConexion);
        }

        public long entityUpdate(MovimientoSucursal movimientoSucursal, TipoConexion tipoConexion)
        {
            return actualizar(movimientoSucursal, tipoConexion);
        }

        public IEnumerable<Envio> enviosSucursal(long idSucursal, TipoConexion baseDatabase)
        {
            // Returns shipments whose remisión originates at the branch, with the destination also
            // returned as idSucursal.
            return leer<Envio>("SELECT e.*, e.idSucursalDestino AS idSucursal FROM Envio e JOIN Remision r ON r.idRemision = e.idRemision WHERE r.idSucursal = @idSucursal ORDER BY e.idEnvio",
                new { idSucursal }, baseDatabase);
        }

        /// <summary>
        /// Anota en la base local los elementos leídos de la sucursal (REMISION, VALIDAR o TRASPASO); regresa las filas anotadas.
        /// </summary>
        int registrarLectura<T>(string elemento, long idSucursal, IEnumerable<T> elementos, Func<T, long> id, Func<T, int> consecutivo)
        {
            // The id and consecutivo selectors let this one method log both remisiones and
            // traspasos. One parameter object per element is built with the branch and kind, and
            // the list is materialized before the call.
            return ejecutar("INSERT INTO LecturaSucursal (idSucursal, elemento, idElemento, consecutivo, fecha) VALUES (@idSucursal, @elemento, @idElemento, @consecutivo, NOW())",
                elementos.Select(e => new { idSucursal, elemento, idElemento = id(e), consecutivo = consecutivo(e) }).ToList());
        }

        public void insertarRemisionesLectura(IEnumerable<RemisionSucursal> remisionesSucursal, long idSucursal)
        {
            registrarLectura("REMISION", idSucursal, remisionesSucursal, r => r.idRemision, r => r.consecutivo);
        }

        public bool insertarRemisionesValidar(IEnumerable<RemisionSucursal> remisionesSucursal, long idSucursal)
        {
            return registrarLectura("VALIDAR", idSucursal, remisionesSucursal, r => r.idRemision, r => r.consecutivo) > 0;
        }

        public void insertarTraspasoLectura(IEnumerable<TraspasoSucursal> traspasosSucursal, long idSucursal)
        {
            // Only traspasos that originate at this branch are logged; the filter drops incoming
            // ones.
            registrarLectura("TRASPASO", idSucursal, traspasosSucursal.Where(t => t.idSucursalOrigen == idSucursal), t => t.idTraspaso, t => t.consecutivo);
        }

        public IEnumerable<CatalogoInventarioSucursales> inventarioSucursal(bool mostrarPrecioSucursal)
        {
            // One row per product and branch that has stock; precio is NULL unless
            // mostrarPrecioSucursal is true. The LEFT JOIN keeps stock rows of branches that have
            // no Sucursal entry.
            return consultar<CatalogoInventarioSucursales>("SELECT p.idProducto, p.codigoInterno, p.descripcion, e.idSucursal, s.descripcion AS sucursal, e.existencia, "
                + "IF(@mostrarPrecioSucursal, p.precioVenta, NULL) AS precio FROM Existencia e JOIN Producto p ON p.idProducto = e.idProducto "
                + "LEFT JOIN Sucursal s ON s.idSucursal = e.idSucursal ORDER BY p.codigoInterno, e.idSucursal", new { mostrarPrecioSucursal });
        }

        public IEnumerable<MovimientoSucursal> listaMovimientos(ModoMovimiento modoMovimiento, int identificador, TipoConexion tipoConexion)
        {
            return leer<MovimientoSucursal>(
                "SELECT * FROM MovimientoSucursal WHERE modoMovimiento = @modoMovimiento AND codigoModelo = @identificador ORDER BY idMovimientoSucursal",
                new { modoMovimiento, identificador }, tipoConexion);
        }

        public DataTable preciosSucursal()
        {
            return tabla("SELECT idProducto, codigoInterno, descripcion, precioVenta FROM Producto ORDER BY codigoInterno");
        }

        public void registrarRemisionSucursalFaltantes(List<RemisionSucursal> remisionesRegistrar, TipoConexion tipoConexion)
        {
            // Makes one agregar call per remisión with "Remision" as the third argument; an empty
            // list writes nothing.
            foreach (var remision in remisionesRegistrar)
                agregar(remision, tipoConexion, "Remision");
        }

        public IEnumerable<RemisionSucursal> remisionesNoExistentes(IEnumerable<RemisionSucursal> remisiones, long idSucursal, TipoConexion tipoConexion)
        {
            // One query fetches the ids already stored, then the filter runs in memory. Given
            // remisiones 10, 11 and 12 with 11 already stored, 10 and 12 are returned.
            var existentes = consultar<long>("SELECT idRemision FROM Remision WHERE idRemision IN @ids",
                new { ids = remisiones.Select(r => r.idRemision).ToList() }, tipoConexion);
            return remisiones.Where(r => !existentes.Contains(r.idRemision)).ToList();
        }

        public IEnumerable<RemisionSucursal> remisionesSucursal(DateTime fecha, TipoConexion tipoConexion)
        {
            // fecha is cut to midnight and the range is half-open, so a fecha at 15:30 covers from
            // that midnight up to, but not including, the next one.
            return consultar<RemisionSucursal>("SELECT * FROM Remision WHERE fechaCreacion >= @dia AND fechaCreacion < @dia + INTERVAL 1 DAY ORDER BY idRemision",
                new { dia = fecha.Date }, tipoConexion);
        }

        public IEnumerable<RemisionSucursal> remisionesSucursalPorCliente(long idCliente, TipoConexion baseDatosRemota)
        {
            return consultar<RemisionSucursal>("SELECT * FROM Remision WHERE idCliente = @idCliente ORDER BY fechaCreacion DESC", new { idCliente }, baseDatosRemota);
        }

        public IEnumerable<TraspasoSucursal> traspasosSucursal(DateTime fecha, int consecutivo, TipoConexion tipoConexion)
        {
            // Uses the same day window as remisionesSucursal; a consecutivo of 0 returns every
            // traspaso of that day.
            return consultar<TraspasoSucursal>("SELECT * FROM Traspaso WHERE fechaCreacion >= @dia AND fechaCreacion < @dia + INTERVAL 1 DAY "
                + "AND (@consecutivo = 0 OR consecutivo = @consecutivo) ORDER BY idTraspaso", new { dia = fecha.Date, consecutivo }, tipoConexion);
        }

        public bool validarEjecucionExistente(long idMovimientoSucursal, TipoConexion tipoConexion)
        {
            // true when a MovimientoSucursal with that id is already stored.
            return primero<long>(
                "SELECT COUNT(*) FROM MovimientoSucursal WHERE idMovimientoSucursal = @idMovimientoSucursal",
                new { idMovimientoSucursal }, tipoConexion) > 0;
        }

        /// <summary>
        /// Compara los envíos de la sucursal con la base remota: regresa los que allá faltan o no tienen productos
        /// (idEnvioValidacion / idEnvioProductosValidacion en 0).
        /// </summary>
        public List<ValidarEnvioSucursal> validarEnvios(IEnumerable<Envio> enviosSucursal, long idSucursal)
        {
            // Always queries TipoConexion.BaseDatosRemota. Grouping per shipment with
            // COALESCE(MIN(...), 0) puts 0 in idEnvioProductosValidacion when a remote shipment
            // has no product lines.
            var remotos = consultar<ValidarEnvioSucursal>("SELECT e.idEnvio AS idElemento, e.idEnvio AS idEnvioValidacion, COALESCE(MIN(p.idProductoEnvio), 0) AS idEnvioProductosValidacion "
                + "FROM Envio e LEFT JOIN ProductoEnvio p ON p.idEnvio = e.idEnvio WHERE e.idEnvio IN @ids GROUP BY e.idEnvio",
                new { ids = enviosSucursal.Select(e => e.idEnvio).ToList() }, TipoConexion.BaseDatosRemota);
            // A local shipment absent remotely gets a new entry with only idElemento set, so its
            // idEnvioValidacion stays 0. With local shipments 5, 6 and 7, where remote 5 has lines
            // and remote 6 has none, the result holds 6 and 7.
            return enviosSucursal.Select(e => remotos.FirstOrDefault(v => v.idElemento == e.idEnvio) ?? new ValidarEnvioSucursal { idElemento = e.idEnvio })
                .Where(v => v.idEnvioValidacion == 0 || v.idEnvioProductosValidacion == 0).ToList();
        }

        public DataTable validarOT(long idSucursal)
        {
            // Returns the branch's Orden rows as a DataTable in idOrden order.
            return tabla("SELECT idSucursal, consecutivo, tipoOrden FROM Orden WHERE idSucursal = @idSucursal ORDER BY idOrden", new { idSucursal });
        }
    }
}
