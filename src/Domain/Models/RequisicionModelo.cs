/*
 * Saves requisitions and prepares new ones from their origin remisión or envío. buscarOrigen fills
 * the origin date and id and copies each origin product line with a requested quantity of zero. An
 * origin found cancelled still yields the lines, but mensajeValidacion is set so the caller can
 * block it. The other methods hand their call straight to the repository with the inherited
 * tipoConexion.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;

namespace Domain.Models
{
    public class RequisicionModelo: ModoConexion
    {
        IRepositorioRequisicion repositorioRequisicion;

        public RequisicionModelo()
        {
            repositorioRequisicion = new RepositorioRequisicion();
        }

        /// <summary>
        /// New requisitions (id 0) are inserted and existing ones updated; no stock movement is
        /// recorded here. Returns the repository result, or 0 after an exception has been shown to
        /// the user.
        /// </summary>
        public int guardar(Requisicion requisicion)
        {
            try
            {
                if (requisicion.idRequisicion == 0)
                {
                    return repositorioRequisicion.guardar(requisicion, tipoConexion);
                }

                return (int)repositorioRequisicion.entityUpdate(requisicion, tipoConexion);
            }
            catch (Exception ex)
            {
                Mensajes.alert($"Ocurrió un error al guardar/modificar la Requisición.\nERROR: {ex.Message}\n{ex.InnerException?.ToString()}", "Requisiciones");
            }
            return 0;
        }

        public Requisicion buscarRequisicion(Requisicion requisicion)
        {
            return repositorioRequisicion.buscar(requisicion, tipoConexion);
        }

        /// <summary>
        /// Returns null only when the origin cannot be found. A cancelled origin still returns the
        /// filled requisition together with a validation message.
        /// </summary>
        public Requisicion buscarOrigen(Requisicion requisicion)
        {
            Remision origen = null;
            //buscar con su origen
            if (requisicion.origen == OrigenRequisicion.REMISION) //tipo => 0
            {
                origen = new RemisionModelo().buscar(new RemisionDTO { consecutivo = requisicion.consecutivoOrigen });

                if (origen == null)
                    return null;

                // The message is set but processing continues, so the caller must check
                // mensajeValidacion before going on.
                if (origen.estatus == EstatusVentas.CANCELADA)
                {
                    requisicion.mensajeValidacion = "La remisión especificada se encuentra cancelada, no se puede continuar.";
                }

                requisicion.fechaOrigen = origen.fechaCreacion;
                requisicion.idOrigen = origen.idRemision;
            }
            else if (requisicion.origen == OrigenRequisicion.ENVIO)
            {
                // Unlike the damaged-material lookup, both branches come from the requisition
                // itself, and vieneDeVentana is set to true. The read goes through the MIGRADO
                // connection.
                var envio = new EnvioModelo(TipoConexion.MIGRADO).obtenerEnvioPorConsecutivo(new EnvioDTO { consecutivo = requisicion.consecutivoOrigen, idSucursalDestino = requisicion.sucursalDestino.idSucursal, idSucursalOrigen = requisicion.sucursalOrigen.idSucursal, vieneDeVentana = true });

                if (envio == null)
                    return null;

                // A cancelled envío only sets mensajeValidacion; the product lines are still
                // built.
                if (envio.estatus == FlujoPedido.CANCELADO)
                {
                    requisicion.mensajeValidacion = "El frente especificado se encuentra cancelado, no se puede continuar.";
                }

                origen = envio.remision;
                // The envío's product lines replace the remisión's, so the requisition lists what
                // was sent.
                origen.productosRemision = envio.productosEnvio;
                requisicion.fechaOrigen = envio.fechaCreacion;
                requisicion.idOrigen = envio.idEnvio;
            }

            var productosRequisicion = new List<ProductoRequisicion>();

            int renglon = 0;
            foreach (var detalle in origen.productosRemision)
            {
                renglon++;
                productosRequisicion.Add(new ProductoRequisicion
                {
                    idProductoRequisicion = 0,
                    idRequisicion = 0,
                    idProducto = detalle.idProducto,
                    precio = detalle.precio,
                    cantidadOrigen = detalle.cantidad,
                    cantidadRequisicion = 0,
                    idSucursal = origen.sucursal.idSucursal,
                    renglon = renglon,
                    codigoInterno = detalle.codigoInterno,
                    descripcion = detalle.descripcion
                });
            }

            requisicion.productosRequisicion = productosRequisicion;

            return requisicion;
        }

        public IEnumerable<CatalogoRequisicion> obtenerRequisiciones(DateTime fechaInicio, DateTime fechaFin)
        {
            return repositorioRequisicion.obtenerRequisiciones(fechaInicio, fechaFin, tipoConexion);
        }

        public Requisicion buscarPorIdOrigen(long idOrigen)
        {
            return repositorioRequisicion.buscarPorIdOrigen(idOrigen, tipoConexion);
        }

        public int actualizarNumeroImpresion(Requisicion requisicion)
        {
           return repositorioRequisicion.actualizarNumeroImpresion(requisicion, tipoConexion);
        }

        public int asignarChofer(Requisicion requisicion)
        {
            return repositorioRequisicion.asignarChofer(requisicion, tipoConexion);
        }

        public int regresarEstatus(Requisicion requisicion)
        {
            return repositorioRequisicion.regresarEstatus(requisicion, tipoConexion);
        }
    }
}
