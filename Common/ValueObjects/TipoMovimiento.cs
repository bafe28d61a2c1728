/*
 * Case variants are separate values: ALTA 1 and Alta 10, Modificar 4 and MODIFICAR 7, Eliminar 5
 * and ELIMINAR 16; numbering follows order.
 */
namespace Common.ValueObjects
{
    public enum TipoMovimiento
    {
        Creacion,
        ALTA,
        Interno,
        Registrar,
        Modificar,
        Eliminar,
        AGREGAR,
        MODIFICAR,
        altaELEMENTO,
        INSERTADO,
        Alta,
        cambioELEMENTO,
        cambioPRECIO,
        cambioPRECIOCOMPRA,
        cambioPESO,
        imagenPRODUCTO,
        ELIMINAR,
        crearMigradoDescarga,
        actualizarPagoRemisionDespuesDeMigrado
    }
}
