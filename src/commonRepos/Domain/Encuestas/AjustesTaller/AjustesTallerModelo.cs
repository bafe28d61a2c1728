/*
 * Records workshop inventory movements for filled orders, for orders entering the workshop and for
 * internal-use records. Each overload forwards to the workshop adjustments repository with the
 * inherited connection type. OrdenTallerModelo sets tipoConexion on this model first, so the
 * movements go to the same connection as the record they follow.
 */
using Common.Cache;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class AjustesTallerModelo : ModoConexion
    {
        IRepositorioAjustesTaller repositorioAjustesTaller;
        public AjustesTallerModelo()
        {
            repositorioAjustesTaller = new RepositorioAjustesTaller();
        }

        public int guardarMovimientosOrdenSurtida(Orden orden)
        {
            return repositorioAjustesTaller.guardarMovimientosOrdenSurtida(orden,tipoConexion);
        }
        public int guardarMovimientosEnTaller(OrdenTallerEnTaller tallerEnTaller, OrdenTaller ordenTaller)
        {
            return repositorioAjustesTaller.guardarMovimientosEnTaller(tallerEnTaller, ordenTaller, tipoConexion);
        }
        public int guardarMovimientosEnTaller(UsoInterno usoInterno)
        {
            return repositorioAjustesTaller.guardarMovimientosEnTaller(usoInterno, tipoConexion);
        }
    }
}
