/*
 * Handles rental notes: saving new ones, loading them with their full client, updating print data,
 * cancelling, paying and recording workflow steps, all through the rental repository. Cancelling
 * chains three writes in order: the repository cancel, a Cancelado flow record, and then a payment
 * reversal through PagoModelo. The last two run only when the cancel reports a positive result.
 */
using Common.Cache;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    using Common.Objetos;

    public class RentaModelo : ModoConexion
    {
        IRepositorioRenta repositorioRenta;

        public RentaModelo()
        {
            repositorioRenta = new RepositorioRenta();
        }

        /// <summary>
        /// Returns null for a rental that already has an id, because only id 0 reaches the
        /// repository.
        /// </summary>
        public RentaDTO guardar(Renta renta)
        {
            RentaDTO rentaDTO = null;
            if (renta.idRenta == 0)
            {
                rentaDTO = repositorioRenta.guardar(renta, tipoConexion);
            }
            return rentaDTO;
        }

        /// <summary>
        /// When the rental is found, its client is replaced by the record from ClienteModelo, so
        /// the loaded renta.cliente must be non-null and carry a valid idCliente.
        /// </summary>
        public Renta buscar(RentaDTO rentaDTO)
        {
            Renta renta = repositorioRenta.buscar(rentaDTO, tipoConexion);
            if (renta != null)
            {
                ClienteModelo clienteModelo = new ClienteModelo();
                renta.cliente = clienteModelo.clientePorId(renta.cliente.idCliente);
            }
            return renta;
        }

        public void actualizarNumeroImpresion(long idRenta, string impresora, EstatusVentas estatusRemision)
        {
            repositorioRenta.actualizarNumeroImpresion(idRenta, impresora, estatusRemision);
        }

        public long cancelar(Renta renta, RentaDTO rentaDTO)
        {
            // The flow record takes its id from rentaDTO, while the payment reversal uses the
            // fields of renta, so both arguments must describe the same rental.
            long resultado = repositorioRenta.cancelar(renta, tipoConexion);
            if (resultado > 0)
            {
                FlujoRemision flujoRemision = new FlujoRemision();
                flujoRemision.idRemision = rentaDTO.idRenta;
                flujoRemision.motivoCancelacion = renta.motivoCancelacion;
                flujoRemision.estatus = FlujoPedido.Cancelado;

                updateFlujoPedido(flujoRemision);

                PagoModelo pagoModelo = new PagoModelo();
                // Reverses the rental's payment using its id, total, consecutive and creation
                // date, tagged as Elemento.Renta.
                pagoModelo.desPago(null, renta.idRenta, renta.total, Elemento.Renta, renta.consecutivo, renta.fechaCreacion, false);
            }
            return resultado;
        }

        private FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision)
        {
            return repositorioRenta.updateFlujoPedido(flujoRemision, tipoConexion);
        }

        public bool pagar(long idRenta, string usuarioPago, long sucursalPago, EstatusVentas estatus, Elemento elemento, TipoElemento tipoElemento, bool vieneDeCreditos = false)
        {
            return repositorioRenta.pagar(idRenta, usuarioPago, sucursalPago, estatus, tipoConexion);
        }

        public FlujoRemision registrarFlujo(Renta renta)
        {
            return repositorioRenta.registrarFlujo(renta, tipoConexion);
        }
    }
}
