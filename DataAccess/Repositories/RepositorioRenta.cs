using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioRenta : IRepositorioRenta
    {
        public void actualizarNumeroImpresion(long idRenta, string impresora, EstatusVentas estatusRemision)
        {
            throw new System.NotImplementedException();
        }

        public Renta buscar(RentaDTO rentaDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long cancelar(Renta renta, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public RentaDTO guardar(Renta renta, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool pagar(long idRenta, string usuarioPago, long sucursalPago, EstatusVentas estatus, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoRemision registrarFlujo(Renta renta, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
