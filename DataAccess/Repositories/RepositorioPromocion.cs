using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioPromocion : IRepositorioPromocion
    {
        public Promocion buscarPromocion(int consecutivo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Promocion> buscarPromocionProducto(long productoBase, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Promocion promocion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Promocion promocion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Promocion> listaPromociones(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<Linea> obtenerLineasPromocion()
        {
            throw new System.NotImplementedException();
        }

        public int promocionExistente(long productoBase, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Promocion promocionPorId(long idPromocion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
