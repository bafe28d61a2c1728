/*
 * Audit record of a change made at a branch: movement mode and type, creation and modification
 * user and date, a description, and the affected entity located by codigoModelo plus idEntidad.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class MovimientoSucursal
    {
        public long idMovimientoSucursal { get; set; }
        public ModoMovimiento modoMovimiento { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string descripcion { get; set; }
        public int codigoModelo { get; set; }
        public long idEntidad { get; set; }
        public long idSucursalOrigen { get; set; }
        public TipoMovimiento tipoMovimiento { get; set; }
        public int estatus { get; set; }
    }
}
