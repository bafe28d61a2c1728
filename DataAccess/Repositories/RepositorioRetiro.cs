using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioRetiro : IRepositorioRetiro
    {
        public int actualizarNumeroImpresion(Retiro retiro, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public RetiroDiario buscarRetiroDiario(RetiroDiario retiroDiario, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Retiro> buscarRetirosDiarios(RetiroDiario retiroDiario, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<DetalleIngreso> detallesIngresos(int identificador, string usuarioCorte, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Retiro retiro, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarRetiro(Retiro retiro, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public RetiroDiario guardarRetiroDiario(RetiroDiario retiroDiario, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
