/*
 * Wraps a FacturaService and forwards every call to it: generating documents and formats, saving
 * products and clients, and opening or closing the SDK and a company. Both constructors set the
 * service's sistema; the longer one also passes the branch id and the caller's opener.
 * cambiarTextoEstatus sends status text back to the opener and does nothing when no opener was
 * given. Dispose only clears a pointer field and marks the object disposed; the service is not
 * disposed by it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Common.Catalogs;
using Common.Contpaqi;
using Common.Contracts;
using Common.Entities;
using Common.Response;
using Domain.Service;

namespace Domain.Models
{
    public class FacturaModelo : IOpenerFacturas, IDisposable
    {
        private IntPtr _unmanagedResource;
        private IOpenerFacturas opener;
        private IFacturaService _facturaService;
        private bool _disposed = false;

        /// <summary>
        /// Leaves opener null and does not set idSucursal on the service, so status messages sent
        /// through this model are dropped.
        /// </summary>
        public FacturaModelo(string sistema)
        {
            _facturaService = new FacturaService();
            _facturaService.sistema = sistema;
        }

        public FacturaModelo(string sistema, long idSucursal, IOpenerFacturas opener)
        {
            this.opener = opener;
            _facturaService = new FacturaService();
            _facturaService.sistema = sistema;
            // The service receives the caller's opener directly, not this model.
            _facturaService.opener = this.opener;
            _facturaService.idSucursal = idSucursal;
        }

        public Respuesta ValidarConexion()
        {
            return _facturaService.ValidarConexion();
        }

        public Respuesta GuardarProducto(Producto producto)
        {
            return _facturaService.GuardarProducto(producto);
        }

        public Respuesta GuardarCliente(Cliente cliente)
        {
            return _facturaService.GuardarCliente(cliente);
        }

        public Respuesta GenerarDocumento(Documento documento)
        {
            return _facturaService.GenerarDocumento(documento);
        }

        public Respuesta GenerarFormatos(Documento documento, bool esRegenerar)
        {
            return _facturaService.GenerarFormatos(documento, esRegenerar);
        }

        public string abrirSDK(ConfiguracionContpaqi configuracion)
        {
            return _facturaService.abrirSDK(configuracion);
        }

        public string cerrarSDK()
        {
            return _facturaService.cerrarSDK();
        }

        /// <summary>
        /// This overload takes the whole configuration; the one taking a string receives only the
        /// company path.
        /// </summary>
        public string abrirEmpresa(ConfiguracionContpaqi configuracion)
        {
            return _facturaService.abrirEmpresa(configuracion);
        }

        public string cerrarEmpresa()
        {
            return _facturaService.cerrarEmpresa();
        }

        public string buscarProducto(string codigo)
        {
            return _facturaService.buscarProducto(codigo);
        }

        public List<CatalogoEmpresasContpaq> listarEmpresas()
        {
            return _facturaService.listarEmpresas();
        }

        public List<CatalogoConceptosContpaq> listaConceptos()
        {
            return _facturaService.listaConceptos();
        }

        public string abrirEmpresa(string rutaEmpresa)
        {
            return _facturaService.abrirEmpresa(rutaEmpresa);
        }

        public bool abrirSdkEmpresa(ConfiguracionContpaqi configuracion)
        {
            return _facturaService.abrirSdkEmpresa(configuracion);
        }

        public bool cerrarSdkEmpresa()
        {
            return _facturaService.cerrarSdkEmpresa();
        }

        public string desbloqueaDocumento()
        {
            return _facturaService.desbloqueaDocumento();
        }

        /// <summary>
        /// Implements the interface member with an empty body, so enabling or disabling controls
        /// through this model has no effect.
        /// </summary>
        public void modificarControl(bool habilitar)
        {
        }

        /// <summary>
        /// Cambia el texto de estatus en la pantalla que abrió el modelo.
        /// </summary>
        /// <param name="texto">texto a mostrar</param>
        /// <param name="colorFondo">color de fondo</param>
        public void cambiarTextoEstatus(string texto, Color colorFondo)
        {
            if (opener != null)
            {
                opener.cambiarTextoEstatus(texto, colorFondo);
            }
        }

        /// <summary>
        /// GC.SuppressFinalize is not called, so the finalizer still runs later; it finds _disposed
        /// set and does nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls no-ops, including the finalizer's. Both paths do the
            // same work whatever the value of disposing.
            if (!_disposed)
            {
                if (_unmanagedResource != IntPtr.Zero)
                {
                    _unmanagedResource = IntPtr.Zero;
                }

                _disposed = true;
            }
        }

        ~FacturaModelo()
        {
            Dispose(false);
        }
    }
}
