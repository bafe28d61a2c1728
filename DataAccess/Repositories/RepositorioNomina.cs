using System;
using System.Collections.Generic;
using System.Data;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioNomina : IRepositorioNomina
    {
        public Ahorro actualizarAhorro(Ahorro ahorro, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long altaMovimientoNomina(MovimientoNomina movimientoNomina, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<Ahorro> buscarAhorros(long idEmpleado, long idSucursal, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<UsuarioConcepto> conceptosUsuario(string usuario)
        {
            throw new NotImplementedException();
        }

        public bool eliminarMovimiento(long idMovimientoNomina, long idEmpleado, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityAdd(Nomina nomina, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityUpdate(Nomina nomina, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Ahorro guardaAhorro(Ahorro ahorro, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public DetalleAhorro guardarDetalleAhorro(DetalleAhorro detalleAhorro, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<ConceptoNomina> listaConceptosNomina(bool esCombo, bool quitarPercepciones, List<UsuarioConcepto> conceptos)
        {
            throw new NotImplementedException();
        }

        public List<ConceptoNomina> listaConceptosVacaciones()
        {
            throw new NotImplementedException();
        }

        public List<Nomina> listaNomina(long idSucursal, bool esDescargar, int identificador, int anio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long modificarMovimientoNomina(MovimientoNomina movimientoNomina, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<MovimientoNomina> movimientosNominaEmpleado(long idEmpleado, long idNomina, bool verPercepciones, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public MovimientoNomina movimientosNominaPorId(long idMovimientoNomina, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public bool movimientosNominaPorIds(long idMovimientoNomina, long idEmpleado, TipoConexion lOCAL)
        {
            throw new NotImplementedException();
        }

        public Nomina nominaPorFecha(DateTime fechaPeriodo, long idSucursal, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Nomina nominaPorId(long idNomina, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Ahorro obtenerAhorro(long idAhorro, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public DetalleAhorro obtenerDetalleAhorro(DetalleAhorro detalleAhorro, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long procesarNomina(Nomina nomina, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<CatalogoGenerico> semanasNomina(long idSucursal, int anio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public DataTable tablaMovimientosNomina(long idNomina, long idEmpleado, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int validarEmpledosInactivosEnMovimientos(long idNomina, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
