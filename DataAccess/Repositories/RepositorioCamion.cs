using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioCamion : IRepositorioCamion
    {
        public int actualizarCantidadCamionRefaccion(CamionRefaccion camionRefaccion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long actualizarServicioCamion(CamionServicio camionServicio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool buscarCamionPorCodigo(string codigoInterno, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Camion camionPorId(long idCamion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoCamion> catalogo(TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoCamion> catalogo(bool esCombo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int eliminarCamionRefaccion(CamionRefaccion camionRefaccion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Camion camion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Camion camion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool existeCamionRefaccion(CamionRefaccion camionRefaccion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarCamionRefaccion(CamionRefaccion camionRefaccion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long guardarServicioCamion(CamionServicio camionServicio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public CamionServicio obtenerServicioCamion(long idServicioCamion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<CamionRefaccion> refaccionesCamion(long idCamion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<CamionServicio> serviciosCamion(long idCamion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
