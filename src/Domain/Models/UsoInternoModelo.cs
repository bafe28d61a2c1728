/*
 * Records internal-use stock withdrawals and routes their stock movements by type. SurtirMaterial
 * goes to warehouse adjustments and SacarMaterialDelTaller to workshop adjustments; any other type
 * moves no stock. guardar inserts the record, reloads it by the returned value and then posts the
 * movements. Cancelling posts movements for the passed record after the repository reports rows
 * affected.
 */
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using Common.Enums;

namespace Domain.Models
{
    public class UsoInternoModelo:ModoConexion
    {
        IRepositorioUsoInterno repositorioUsoInterno;
        /// <summary>
        /// Both adjustment models are created once per instance and reused by guardar and
        /// cancelarUsoInterno.
        /// </summary>
        AjustesTallerModelo ajustesTallerModelo = new AjustesTallerModelo();
        AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();

        public UsoInternoModelo()
        {
            repositorioUsoInterno = new RepositorioUsoInterno();
        }

        public long guardar(UsoInterno usoInterno)
        {
            long registros = repositorioUsoInterno.entityAdd(usoInterno, tipoConexion);

            if (registros > 0)
            {
                // The insert's result is cast to int and used as the consecutivo to reload the
                // record with its stored details. If nothing is found, no stock movement is
                // posted.
                usoInterno = buscar((int)registros, usoInterno.tipo);
                if (usoInterno != null)
                {
                    if (usoInterno.tipo == TipoUsoInterno.SurtirMaterial)
                    {
                        ajustesAlmacenModelo.guardarMovimientosUsoInterno(usoInterno);
                    }
                    else if(usoInterno.tipo == TipoUsoInterno.SacarMaterialDelTaller)
                    {
                        ajustesTallerModelo.guardarMovimientosEnTaller(usoInterno);
                    }
                }
            }
            return registros;
        }

        public UsoInterno buscar(int consecutivo, TipoUsoInterno tipo)
        {
            return repositorioUsoInterno.buscar(consecutivo, tipo, tipoConexion);
        }

        public int cancelarUsoInterno(UsoInterno usoInterno)
        {
            // Movements are posted from the caller's object, not a reloaded one, and only when the
            // cancellation affected rows.
            int registros = repositorioUsoInterno.cancelarUsoInterno(usoInterno, tipoConexion);

            if(registros > 0)
            {
                if (usoInterno.tipo == TipoUsoInterno.SurtirMaterial)
                {
                    ajustesAlmacenModelo.guardarMovimientosUsoInterno(usoInterno);
                }
                else if (usoInterno.tipo == TipoUsoInterno.SacarMaterialDelTaller)
                {
                    ajustesTallerModelo.guardarMovimientosEnTaller(usoInterno);
                }
            }
            return registros;
        }

    }
}
