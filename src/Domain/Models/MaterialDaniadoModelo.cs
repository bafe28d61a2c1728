/*
 * Saves damaged-material records and prepares new ones from their origin. buscarOrigen loads the
 * origin remisión or envío and fills the record's date, origin id and client name. It then copies
 * every origin product line with a damaged quantity of zero for the user to fill in. guardar
 * inserts new records and, only when rows were written, records the matching warehouse adjustments
 * through AjustesAlmacenModelo. Existing records are updated without stock movements.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.Enums;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;

namespace Domain.Models
{
    public class MaterialDaniadoModelo: ModoConexion
    {
        IRepositorioMaterialDaniado repositorioMaterialDaniado;

        public MaterialDaniadoModelo()
        {
            repositorioMaterialDaniado = new RepositorioMaterialDaniado();
        }

        /// <summary>
        /// Returns the number of affected rows. It returns 0 when a new record writes no rows or
        /// when any exception occurs.
        /// </summary>
        public int guardar(MaterialDaniado materialDaniado)
        {
            try
            {
                if (materialDaniado.idMaterialDaniado == 0)
                {
                    int registrosAfectados = repositorioMaterialDaniado.guardar(materialDaniado, tipoConexion);
                    if (registrosAfectados > 0)
                    {
                        AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();

                        // Stock adjustments are recorded only for new records and only after the
                        // insert succeeded.
                        ajustesAlmacenModelo.guardarMovimientosMaterialDaniado(materialDaniado);

                        return registrosAfectados;
                    }
                }
                else
                {
                    // Updates skip the warehouse adjustment, so editing an existing record does
                    // not move stock.
                    return (int)repositorioMaterialDaniado.entityUpdate(materialDaniado, tipoConexion);
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user instead of being rethrown, and execution
                // falls through to return 0.
                Mensajes.alert($"Ocurrió un error al guardar/modificar la Requisición.\nERROR: {ex.Message}\n{ex.InnerException?.ToString()}", "Requisiciones");
            }
            return 0;
        }


        public MaterialDaniado buscarMaterialDaniado(MaterialDaniado materialDaniado)
        {
            return repositorioMaterialDaniado.buscar(materialDaniado, tipoConexion);
        }

        /// <summary>
        /// Returns null when the referenced remisión or envío is not found; otherwise it returns
        /// the same object, filled in.
        /// </summary>
        public MaterialDaniado buscarOrigen(MaterialDaniado materialDaniado)
        {
            Remision origen = null;
            //buscar con su origen
            if (materialDaniado.origen == OrigenRequisicion.REMISION) //tipo => 0
            {
                origen = new RemisionModelo().buscar(new RemisionDTO { consecutivo = materialDaniado.consecutivoOrigen});

                if (origen == null)
                    return null;

                materialDaniado.fechaOrigen = origen.fechaCreacion;
                materialDaniado.idOrigen = origen.idRemision;
            }
            else if (materialDaniado.origen == OrigenRequisicion.ENVIO)
            {
                // The envío is read through the MIGRADO connection, with the current branch as
                // destination and the record's sucursalOrigen as origin.
                var envio = new EnvioModelo(TipoConexion.MIGRADO).obtenerEnvioPorConsecutivo(new EnvioDTO { consecutivo = materialDaniado.consecutivoOrigen, idSucursalOrigen = materialDaniado.sucursalOrigen.idSucursal, idSucursalDestino = UsuarioLoginCache.sucursalActual.idSucursal });

                if (envio == null)
                    return null;

                origen = envio.remision;
                // The envío's product lines replace the remisión's list, so the damaged-material
                // lines come from what was sent.
                origen.productosRemision = envio.productosEnvio;
                materialDaniado.fechaOrigen = envio.fechaCreacion;
                materialDaniado.idOrigen = envio.idEnvio;
            }

            // Builds the client name from first name and both surnames, separated by spaces.
            materialDaniado.cliente = $"{origen.cliente.persona.nombre} {origen.cliente.persona.apellidoPaterno} {origen.cliente.persona.apellidoMaterno}";

            var productosMaterialDaniado = new List<ProductoMaterialDaniado>();

            // Lines are numbered from 1 in origin order. Three origin products give renglon 1, 2
            // and 3.
            int renglon = 0;
            foreach (var detalle in origen.productosRemision)
            {
                // Ids stay 0 and cantidadDaniada starts at 0, so the lines count as unsaved until
                // guardar runs.
                renglon++;
                productosMaterialDaniado.Add(new ProductoMaterialDaniado
                {
                    idProductoMaterialDaniado = 0,
                    idMaterialDaniado = 0,
                    idProducto = detalle.idProducto,
                    precio = detalle.precio,
                    cantidadOrigen = detalle.cantidad,
                    cantidadDaniada = 0,
                    idSucursal = origen.sucursal.idSucursal,
                    renglon = renglon,
                    codigoInterno = detalle.codigoInterno,
                    descripcion = detalle.descripcion,
                    cantidadVenta = detalle.cantidadVenta,
                    productoReferencia = detalle.productoReferencia
                });
            }

            materialDaniado.productosMaterialDaniado = productosMaterialDaniado;

            return materialDaniado;
        }

        public IEnumerable<CatalogoMaterialDaniado> obtenerMaterialDaniado(DateTime fechaInicio, DateTime fechaFin)
        {
            return repositorioMaterialDaniado.obtenerMaterialDaniado(fechaInicio, fechaFin, tipoConexion);
        }

        /// <summary>
        /// Passes the origin id to the repository and returns its count as given.
        /// </summary>
        public int validarExistenciaMaterialDaniado(long idOrigen)
        {
            return repositorioMaterialDaniado.validarExistenciaMaterialDaniado(idOrigen, tipoConexion);
        }
    }
}
