/*
 * Client incident record: status, status comment and branch, modification audit and the owning
 * idCliente.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class IncidenciaCliente
    {
        public long idIncidenciaCliente { get; set; }
        public EstatusIncidenciaCliente estatus { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public string comentarioEstatus { get; set; }
        public Sucursal sucursalEstatus { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
        /// <summary>
        /// Get-only constant, identical for every instance; it is a string, unlike the int
        /// codigoModelo on MovimientoSucursal.
        /// </summary>
        public string CODIGO_MODELO { get { return "5"; } }
        public long idCliente { get; set; }
        public string descripcion { get; set; }
    }
}
