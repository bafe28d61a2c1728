/*
 * Defines access to Renta records: a save that returns a RentaDTO, a search by RentaDTO, cancel,
 * pay, a print count and a FlujoRemision flow. actualizarNumeroImpresion is the only member
 * without a TipoConexion.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioRenta
    {
        void actualizarNumeroImpresion(long idRenta, string impresora, EstatusVentas estatusRemision);
        Renta buscar(RentaDTO rentaDTO, TipoConexion tipoConexion);
        long cancelar(Renta renta, TipoConexion tipoConexion);
        RentaDTO guardar(Renta renta, TipoConexion tipoConexion);
        bool pagar(long idRenta, string usuarioPago, long sucursalPago, EstatusVentas estatus, TipoConexion tipoConexion);
        /// <summary>
        /// Returns FlujoRemision, the same flow type that IRepositorioRemision uses, and
        /// updateFlujoPedido takes it back.
        /// </summary>
        FlujoRemision registrarFlujo(Renta renta, TipoConexion tipoConexion);
        FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision, TipoConexion tipoConexion);
    }
}
