/*
 * One movement on the credit in idCredito: kind and origin, source date and branch, folio, payment
 * form, remission, the montoInicial, monto and montoFinal figures, creation audit and a procesado
 * flag.
 */
using System;
using Common.ValueObjects;

namespace Common.Entities
{
    public class MovimientosCredito
    {
        public TipoMovimientoFinanciero tipo { get; set; }
        public OrigenMovimientoFinanciero origen { get; set; }
        public DateTime fechaOrigen { get; set; }
        public Sucursal sucursal { get; set; }
        public int folio { get; set; }
        public string comentarios { get; set; }
        public string referencia { get; set; }
        public long idFormaPago { get; set; }
        public long idRemision { get; set; }
        public double montoInicial { get; set; }
        public double monto { get; set; }
        public double montoFinal { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        /// <summary>
        /// Get-only string constant, the same for every instance; movimientoSucursal, by contrast,
        /// has no initializer and is null until set.
        /// </summary>
        public string CODIGO_MODELO { get { return "8"; } }
        public long idMovimientoCredito { get; set; }
        public long idCredito { get; set; }
        public bool procesado { get; set; }
    }
}
