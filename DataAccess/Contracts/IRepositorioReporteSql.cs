/*
 * Defines three report queries, none of which takes a TipoConexion. validarProductosExistentes
 * takes and returns string lists.
 */
using System.Collections.Generic;
using Common.Objetos;

namespace DataAccess.Contracts
{
    public interface IRepositorioReporteSql
    {
        ReporteSqlDTO reporteFacturas(ReporteSqlDTO reporteSqlDTO);
        ValidacionFacturaMontosDTO validacionTotales(string serie, string folio);
        List<string> validarProductosExistentes(List<string> codigosProducto);
    }
}
