/*
 * Saves, looks up, closes and reports production orders through the production repository, using
 * the connection type inherited from ModoConexion on every call. Closing an order as filled first
 * records its stock movements through AjustesAlmacenModelo, and only then updates the order.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class ProduccionModelo : ModoConexion
    {
        IRepositorioProduccion repositorioProduccion;

        public ProduccionModelo()
        {
            repositorioProduccion = new RepositorioProduccion();
        }

        /// <summary>
        /// Only new orders (id 0) are inserted, and the repository's result is returned. For any
        /// other id nothing is written and 0 comes back.
        /// </summary>
        public long guardar(Produccion produccion)
        {
            long respuesta = 0;
            if (produccion.idProduccion == 0)
            {

                respuesta = repositorioProduccion.entityAdd(produccion, tipoConexion);
            }
            else
            {
            }
            return respuesta;
        }
        public Produccion buscarProduccion(int consecutivo)
        {
            return repositorioProduccion.buscarProduccion( consecutivo, tipoConexion);
        }

        public Produccion surtirCancelarProduccion(Produccion produccion)
        {
            int respuestaMovimientos = 0;
            // Example: a Surtida order whose stock movements return 0 skips the update below and
            // is returned as passed in. A Cancelada order is updated without writing any
            // movements, and any other status is returned unchanged.
            if (produccion.estatus == EstatusOrden.Surtida)
            {
                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                respuestaMovimientos = ajustesAlmacenModelo.guardarMovimientosProduccion(produccion);
            }
            if (respuestaMovimientos > 0 || produccion.estatus == EstatusOrden.Cancelada)
            {
                return repositorioProduccion.surtirCancelarProduccion(produccion, tipoConexion);
            }
            else return produccion;
        }
        public List<ProduccionReporte> reporte(DateTime fechaInicio, DateTime fechaFin)
        {
           return repositorioProduccion.reporte(fechaInicio, fechaFin,tipoConexion);
        }
    }
}
