/*
 * Persists payroll data: nóminas per branch, the movements charged to each employee in a nómina,
 * the concept catalog, and savings (Ahorro) with their DetalleAhorro entries. procesarNomina seeds
 * one SUELDO movement per employee. Movements are then added, edited or deleted one at a time and
 * checked with the count queries. Several filters treat 0 as "no filter", so passing 0 for an id
 * widens the result instead of matching nothing.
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
    public class RepositorioNomina : RepositorioBase, IRepositorioNomina
    {
        public Ahorro actualizarAhorro(Ahorro ahorro, TipoConexion tipoConexion)
        {
            // Returns the same instance that was passed in, after the update; actualizar's result
            // is discarded.
            actualizar(ahorro, tipoConexion);
            return ahorro;
        }

        public long altaMovimientoNomina(MovimientoNomina movimientoNomina, TipoConexion tipoConexion)
        {
            return agregar(movimientoNomina, tipoConexion);
        }

        public List<Ahorro> buscarAhorros(long idEmpleado, long idSucursal, TipoConexion tipoConexion)
        {
            // A 0 for idEmpleado or idSucursal drops that filter; with both at 0, every saving is
            // listed.
            return leer<Ahorro>("SELECT * FROM Ahorro WHERE (@idEmpleado = 0 OR idEmpleado = @idEmpleado) AND (@idSucursal = 0 OR idSucursal = @idSucursal) ORDER BY idAhorro",
                new { idEmpleado, idSucursal }, tipoConexion);
        }

        public List<UsuarioConcepto> conceptosUsuario(string usuario)
        {
            return leer<UsuarioConcepto>("SELECT * FROM UsuarioConcepto WHERE usuario = @usuario ORDER BY codigoConcepto", new { usuario });
        }

        public bool eliminarMovimiento(long idMovimientoNomina, long idEmpleado, TipoConexion tipoConexion)
        {
            // Both ids must match, so a movement cannot be deleted under another employee. false
            // means nothing was removed.
            return ejecutar("DELETE FROM MovimientoNomina WHERE idMovimientoNomina = @idMovimientoNomina AND idEmpleado = @idEmpleado",
                new { idMovimientoNomina, idEmpleado }, tipoConexion) > 0;
        }

        public long entityAdd(Nomina nomina, TipoConexion tipoConexion)
        {
            return agregar(nomina, tipoConexion);
        }

        public long entityUpdate(Nomina nomina, TipoConexion tipoConexion)
        {
            return actualizar(nomina, tipoConexion);
        }

        public Ahorro guardaAhorro(Ahorro ahorro, TipoConexion tipoConexion)
        {
            // The caller gets back its own object after agregar.
            agregar(ahorro, tipoConexion);
            return ahorro;
        }

        public DetalleAhorro guardarDetalleAhorro(DetalleAhorro detalleAhorro, TipoConexion tipoConexion)
        {
            agregar(detalleAhorro, tipoConexion);
            return detalleAhorro;
        }

        /// <summary>
        /// Conceptos de nómina; sin percepciones si se pide, solo los del usuario si trae conceptos, y con la opción vacía para un combo.
        /// </summary>
        public List<ConceptoNomina> listaConceptosNomina(bool esCombo, bool quitarPercepciones, List<UsuarioConcepto> conceptos)
        {
            // A null concept list is treated as empty.
            List<string> codigos = conceptos?.Select(x => x.codigoConcepto).ToList() ?? new List<string>();
            // The IN clause is added only when there are codes, so with none every concept is
            // listed. When quitarPercepciones is false, the first condition is true for every row.
            List<ConceptoNomina> lista = leer<ConceptoNomina>("SELECT * FROM ConceptoNomina WHERE (@quitarPercepciones = 0 OR modo <> @percepciones)"
                + (codigos.Count > 0 ? " AND codigo IN @codigos" : "") + " ORDER BY codigo",
                new { quitarPercepciones, percepciones = (int)TipoMovimientoFinanciero.PERCEPCIONES, codigos });
            if (esCombo)
            {
                // Puts the placeholder at index 0, with an empty codigo, ahead of the sorted
                // concepts.
                lista.Insert(0, new ConceptoNomina { codigo = "", descripcion = "--SELECCIONE--" });
            }
            return lista;
        }

        public List<ConceptoNomina> listaConceptosVacaciones()
        {
            return leer<ConceptoNomina>("SELECT * FROM ConceptoNomina WHERE esVacaciones ORDER BY codigo");
        }

        /// <summary>
        /// Nóminas de la sucursal (0: todas): para descargar, las de ese identificador; si no, las del año (0: todos).
        /// </summary>
        public List<Nomina> listaNomina(long idSucursal, bool esDescargar, int identificador, int anio, TipoConexion tipoConexion)
        {
            // Each 0 or false parameter switches its condition off. For example, idSucursal 4 with
            // esDescargar false and anio 0 returns all of branch 4's nóminas in fechaInicio order,
            // ignoring identificador.
            return leer<Nomina>("SELECT * FROM Nomina WHERE (@idSucursal = 0 OR idSucursal = @idSucursal)"
                + " AND (@esDescargar = 0 OR identificador = @identificador) AND (@anio = 0 OR YEAR(fechaInicio) = @anio) ORDER BY fechaInicio",
                new { idSucursal, esDescargar, identificador, anio }, tipoConexion);
        }

        public long modificarMovimientoNomina(MovimientoNomina movimientoNomina, TipoConexion tipoConexion)
        {
            return actualizar(movimientoNomina, tipoConexion);
        }

        public List<MovimientoNomina> movimientosNominaEmpleado(long idEmpleado, long idNomina, bool verPercepciones, TipoConexion tipoConexion)
        {
            // When verPercepciones is false, PERCEPCIONES movements are hidden; an idEmpleado of 0
            // returns the movements of every employee in the nómina.
            return leer<MovimientoNomina>("SELECT * FROM MovimientoNomina WHERE idNomina = @idNomina AND (@idEmpleado = 0 OR idEmpleado = @idEmpleado)"
                + " AND (@verPercepciones OR modo <> @percepciones) ORDER BY idMovimientoNomina",
                new { idEmpleado, idNomina, verPercepciones, percepciones = (int)TipoMovimientoFinanciero.PERCEPCIONES }, tipoConexion);
        }

        public MovimientoNomina movimientosNominaPorId(long idMovimientoNomina, TipoConexion tipoConexion)
        {
            return leerPrimero<MovimientoNomina>("SELECT * FROM MovimientoNomina WHERE idMovimientoNomina = @idMovimientoNomina", new { idMovimientoNomina }, tipoConexion);
        }

        public bool movimientosNominaPorIds(long idMovimientoNomina, long idEmpleado, TipoConexion tipoConexion)
        {
            // Confirms the movement belongs to that employee.
            return primero<int>("SELECT COUNT(*) FROM MovimientoNomina WHERE idMovimientoNomina = @idMovimientoNomina AND idEmpleado = @idEmpleado",
                new { idMovimientoNomina, idEmpleado }, tipoConexion) > 0;
        }

        public Nomina nominaPorFecha(DateTime fechaPeriodo, long idSucursal, TipoConexion tipoConexion)
        {
            // Finds the nómina whose period contains the date, compared by day, and skips
            // ELIMINADA ones. If periods overlap, the highest idNomina wins.
            return leerPrimero<Nomina>("SELECT * FROM Nomina WHERE idSucursal = @idSucursal AND DATE(@fechaPeriodo) BETWEEN DATE(fechaInicio) AND DATE(fechaFin)"
                + " AND estatus <> @eliminada ORDER BY idNomina DESC",
                new { fechaPeriodo, idSucursal, eliminada = (int)EstatusNomina.ELIMINADA }, tipoConexion);
        }

        public Nomina nominaPorId(long idNomina, TipoConexion tipoConexion)
        {
            return leerPrimero<Nomina>("SELECT * FROM Nomina WHERE idNomina = @idNomina", new { idNomina }, tipoConexion);
        }

        public Ahorro obtenerAhorro(long idAhorro, TipoConexion tipoConexion)
        {
            Ahorro ahorro = leerPrimero<Ahorro>("SELECT * FROM Ahorro WHERE idAhorro = @idAhorro", new { idAhorro }, tipoConexion);
            // Details are loaded only when the saving exists; otherwise null is returned.
            if (ahorro != null)
            {
                ahorro.detalles = leer<DetalleAhorro>("SELECT * FROM DetalleAhorro WHERE idAhorro = @idAhorro ORDER BY idDetalleAhorro", new { idAhorro }, tipoConexion);
            }
            return ahorro;
        }

        public DetalleAhorro obtenerDetalleAhorro(DetalleAhorro detalleAhorro, TipoConexion tipoConexion)
        {
            // detalleAhorro.nomina must be set, since its idNomina is read. Returns the newest
            // detail for that saving and nómina.
            return leerPrimero<DetalleAhorro>("SELECT * FROM DetalleAhorro WHERE idAhorro = @idAhorro AND idNomina = @idNomina ORDER BY idDetalleAhorro DESC",
                new { detalleAhorro.idAhorro, detalleAhorro.nomina.idNomina }, tipoConexion);
        }

        /// <summary>
        /// Da de alta el sueldo (el de la tabla Empleado) de cada empleado de la nómina y regresa el último id de movimiento, desde el que se numeran los siguientes.
        /// </summary>
        public long procesarNomina(Nomina nomina, TipoConexion tipoConexion)
        {
            // Inserts concept 001 SUELDO as a PERCEPCIONES movement for each listed employee found
            // in Empleado, using the stored sueldo, or 0 when it is null. The nómina's
            // usuarioModificacion is recorded as the creator. nomina.empleados must not be null.
            ejecutar("INSERT INTO MovimientoNomina (idNomina, idEmpleado, codigoConcepto, descripcionConcepto, fechaMovimiento, monto, modo, usuarioCreacion, fechaCreacion)"
                + " SELECT @idNomina, idEmpleado, '001', 'SUELDO', NOW(), COALESCE(sueldo, 0), @modo, @usuarioModificacion, NOW() FROM Empleado WHERE idEmpleado IN @ids",
                new { nomina.idNomina, modo = (int)TipoMovimientoFinanciero.PERCEPCIONES, nomina.usuarioModificacion, ids = nomina.empleados.Select(x => x.idEmpleado) }, tipoConexion);
            // The maximum is taken over the whole MovimientoNomina table, not just this nómina,
            // and is 0 when the table is empty.
            return primero<long>("SELECT COALESCE(MAX(idMovimientoNomina), 0) FROM MovimientoNomina", null, tipoConexion);
        }

        public List<CatalogoGenerico> semanasNomina(long idSucursal, int anio, TipoConexion tipoConexion)
        {
            // Week list for a branch and year: identificador becomes id and semana becomes
            // descripcion, leaving out ELIMINADA nóminas.
            return consultar<CatalogoGenerico>("SELECT identificador AS id, semana AS descripcion FROM Nomina WHERE idSucursal = @idSucursal AND YEAR(fechaInicio) = @anio"
                + " AND estatus <> @eliminada ORDER BY fechaInicio", new { idSucursal, anio, eliminada = (int)EstatusNomina.ELIMINADA }, tipoConexion);
        }

        public DataTable tablaMovimientosNomina(long idNomina, long idEmpleado, TipoConexion tipoConexion)
        {
            // An idEmpleado of 0 lists everyone, and the ordering keeps each employee's movements
            // together.
            return tabla("SELECT idMovimientoNomina, idEmpleado, codigoConcepto, descripcionConcepto, referencia, monto, modo, comentarios FROM MovimientoNomina"
                + " WHERE idNomina = @idNomina AND (@idEmpleado = 0 OR idEmpleado = @idEmpleado) ORDER BY idEmpleado, idMovimientoNomina",
                new { idNomina, idEmpleado }, tipoConexion);
        }

        /// <summary>
        /// Cuántos empleados con movimientos en la nómina ya no están de alta.
        /// </summary>
        public int validarEmpledosInactivosEnMovimientos(long idNomina, TipoConexion tipoConexion)
        {
            // DISTINCT counts each employee once, so an inactive employee with three movements
            // adds 1. Movements whose employee has no Empleado row are left out by the inner join.
            return primero<int>("SELECT COUNT(DISTINCT m.idEmpleado) FROM MovimientoNomina m JOIN Empleado e ON e.idEmpleado = m.idEmpleado"
                + " WHERE m.idNomina = @idNomina AND e.estatus <> @alta", new { idNomina, alta = (int)EstatusEmpleado.Alta }, tipoConexion);
        }
    }
}
