using System.Collections.Generic;
using Common.Objetos;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    /// <summary>
    /// Clase base utilizada para obtener la información de los reportes SQL facturas, ticket y alta ticket.
    /// </summary>
    public class ReporteSqlModelo
    {
        /// <summary>
        /// Unlike the other models, this class does not derive from ModoConexion, and none of its
        /// calls pass a connection type.
        /// </summary>
        private IRepositorioReporteSql repositorioReporte;

        /// <summary>
        /// Constructor de la clase 
        /// </summary>
        public ReporteSqlModelo()
        {
            repositorioReporte = new RepositorioReporteSql();
        }

        /// <summary>
        /// Metodo utilizado para obtener la información de la factura y enviar al SDKSQLBase
        /// </summary>
        /// <param name="reporteSqlDTO">clase con la información de la factura a enviar</param>
        /// <returns>clase con la respuesta</returns>
        public ReporteSqlDTO reporteFacturas(ReporteSqlDTO reporteSqlDTO)
        {
            // The caller must use the DTO that is returned; this method does not change the one
            // passed in.
            return repositorioReporte.reporteFacturas(reporteSqlDTO);
        }

        /// <summary>
        /// Método utilizado para validar si los productos existen en contpaqi
        /// </summary>
        /// <param name="codigosProducto">codigos de productos</param>
        /// <returns>lista con los codigos de productos que existen en contpaqi</returns>
        public List<string> validarProductosExistentes(List<string> codigosProducto)
        {
            // The input list is passed as is. Codes that are absent from the returned list are the
            // ones not found.
            return repositorioReporte.validarProductosExistentes(codigosProducto);
        }

        /// <summary>
        /// Método utilizado para validar si la factura pronto tendra errores al generar el documento
        /// </summary>
        /// <param name="serie">serie de la factura</param>
        /// <param name="folio">folio de la factura</param>
        /// <returns>clase con la suma de totales generados por las ventas pedidos y con los valores calculados</returns>
        public ValidacionFacturaMontosDTO validacionTotales(string serie, string folio)
        {
            // serie and folio are passed to the repository unchanged, as strings.
            return repositorioReporte.validacionTotales(serie, folio);
        }
    }
}
