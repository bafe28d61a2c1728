using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioCliente : IRepositorioCliente
    {
        public long actualizarDatosFiscales(DatosFiscales datosFiscales, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long actualizarIncidencia(IncidenciaCliente incidenciaCliente, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int actualizarRegimenFiscal(long idDatosFiscales, string regimenFiscal, string usoCfdi, TipoConexion lOCAL)
        {
            throw new System.NotImplementedException();
        }

        public bool buscarClientePorTelefono(string telefono, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoCliente> catalogo(bool aplicaCredito)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<DatosFiscales> catalogoDatosFiscales(TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Cliente clientePorId(long idCliente, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Cliente cliente, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Cliente cliente, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long guardarIncidencia(IncidenciaCliente incidenciaCliente, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IncidenciaCliente incidenciaClientePorId(long idIncidenciaCliente, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public DatosFiscales obtenerDatosFiscales(int v1, long idDatosFiscales, bool v2, string v3, bool v4, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<CatalogoDatosFiscales> obtenerDatosFiscales(long idCliente, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public DatosFiscales obtenerDatosFiscales(long idCliente, long idDatosFiscales, bool porIdDatosFiscales, string rfc, bool porRfc, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<CorreoDatosFiscales> obtenerGuardarCorreosDatosFiscales(List<CorreoDatosFiscales> correos, long idDatosFiscales, AccionesEntidad accion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long registrarDatosFiscales(DatosFiscales datosFiscales, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int relacionarDatosFiscalesCliente(long idDatosFiscales, long idCliente, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool validarRfcExistente(string rfc, long idCliente, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
