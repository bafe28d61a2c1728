using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioRefaccion : IRepositorioRefaccion
    {
        public int actualizarCantidadServicioRefaccion(RefaccionServicio refaccionServicio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Refaccion> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public List<CategoriaRefaccion> categoriaRefaccion()
        {
            throw new System.NotImplementedException();
        }

        public int eliminarServicioRefaccion(RefaccionServicio refaccionServicio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Refaccion refaccion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Refaccion> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Refaccion refaccion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long guardarRefaccionServicio(RefaccionServicio refaccionServicio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<RefaccionServicio> refaccionesServicio(long idServicioCamion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Refaccion refaccionPorId(long idRefaccion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool validarCodigoExistente(string codigo, long idRefaccion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool validarRefaccionServicio(RefaccionServicio refaccionServicio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
