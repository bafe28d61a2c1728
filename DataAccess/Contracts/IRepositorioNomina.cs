/*
 * Defines data access for nominas, their MovimientoNomina entries, Ahorro and DetalleAhorro
 * savings, and concept lists. Most members take a TipoConexion. The exceptions are
 * conceptosUsuario, listaConceptosNomina and listaConceptosVacaciones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioNomina
    {
        /// <summary>
        /// Takes and returns an Ahorro, as guardaAhorro does. entityAdd and entityUpdate for Nomina
        /// return a long instead.
        /// </summary>
        Ahorro actualizarAhorro(Ahorro ahorro, TipoConexion tipoConexion);
        long altaMovimientoNomina(MovimientoNomina movimientoNomina, TipoConexion tipoConexion);
        List<Ahorro> buscarAhorros(long idEmpleado, long idSucursal, TipoConexion tipoConexion);
        /// <summary>
        /// Returns List&lt;UsuarioConcepto&gt;, the same type that listaConceptosNomina takes as
        /// its conceptos argument, so its result can be passed straight in.
        /// </summary>
        List<UsuarioConcepto> conceptosUsuario(string usuario);
        bool eliminarMovimiento(long idMovimientoNomina, long idEmpleado, TipoConexion tipoConexion);
        long entityAdd(Nomina nomina, TipoConexion tipoConexion);
        long entityUpdate(Nomina nomina, TipoConexion tipoConexion);
        Ahorro guardaAhorro(Ahorro ahorro, TipoConexion tipoConexion);
        DetalleAhorro guardarDetalleAhorro(DetalleAhorro detalleAhorro, TipoConexion tipoConexion);
        List<ConceptoNomina> listaConceptosNomina(bool esCombo, bool quitarPercepciones, List<UsuarioConcepto> conceptos);
        List<ConceptoNomina> listaConceptosVacaciones();
        List<Nomina> listaNomina(long idSucursal, bool esDescargar, int identificador, int anio, TipoConexion tipoConexion);
        long modificarMovimientoNomina(MovimientoNomina movimientoNomina, TipoConexion tipoConexion);
        List<MovimientoNomina> movimientosNominaEmpleado(long idEmpleado, long idNomina, bool verPercepciones, TipoConexion tipoConexion);
        MovimientoNomina movimientosNominaPorId(long idMovimientoNomina, TipoConexion tipoConexion);
        /// <summary>
        /// Returns a bool rather than the MovimientoNomina that movimientosNominaPorId returns. Its
        /// connection parameter is named lOCAL but is an ordinary TipoConexion.
        /// </summary>
        bool movimientosNominaPorIds(long idMovimientoNomina, long idEmpleado, TipoConexion lOCAL);
        Nomina nominaPorFecha(DateTime fechaPeriodo, long idSucursal, TipoConexion tipoConexion);
        Nomina nominaPorId(long idNomina, TipoConexion tipoConexion);
        Ahorro obtenerAhorro(long idAhorro, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a whole DetalleAhorro rather than an id and returns a DetalleAhorro.
        /// </summary>
        DetalleAhorro obtenerDetalleAhorro(DetalleAhorro detalleAhorro, TipoConexion tipoConexion);
        long procesarNomina(Nomina nomina, TipoConexion tipoConexion);
        List<CatalogoGenerico> semanasNomina(long idSucursal, int anio, TipoConexion tipoConexion);
        /// <summary>
        /// Returns an untyped DataTable rather than MovimientoNomina objects, so callers read its
        /// columns by name or index.
        /// </summary>
        DataTable tablaMovimientosNomina(long idNomina, long idEmpleado, TipoConexion tipoConexion);
        int validarEmpledosInactivosEnMovimientos(long idNomina, TipoConexion tipoConexion);
    }
}
