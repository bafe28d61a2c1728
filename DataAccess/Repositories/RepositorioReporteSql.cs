using Common.Objetos;
using DataAccess.Contracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using MySqlConnector;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Lee la base de datos de la empresa de CONTPAQi (ajuste CONEXION_CONTPAQI, por omisión la base contpaqi de esta máquina),
    /// la que llena el SDK de CONTPAQi Comercial.
    /// </summary>
    public class RepositorioReporteSql : RepositorioBase, IRepositorioReporteSql
    {
        static IDbConnection empresa()
        {
            var conexion = new MySqlConnection(Environment.GetEnvironmentVariable("CONEXION_CONTPAQI") ?? "Server=localhost;Database=contpaqi;User ID=pos;Password=pos");
            conexion.Open();
            return conexion;
        }

        public ReporteSqlDTO reporteFacturas(ReporteSqlDTO reporteSqlDTO)
        {
            reporteSqlDTO.datos = new DataTable();
            using (var db = empresa())
            using (var lector = db.ExecuteReader("SELECT d.CSERIEDOCUMENTO AS serie, d.CFOLIO AS folio, d.CFECHA AS fecha, c.CRFC AS rfc, d.CRAZONSOCIAL AS razonSocial,"
                + " d.CTOTAL AS total, d.CUUID AS uuid, d.CCANCELADO AS cancelado FROM admDocumentos d JOIN admClientes c ON c.CIDCLIENTEPROVEEDOR = d.CIDCLIENTEPROVEEDOR"
                + " WHERE d.CFECHA BETWEEN @fechaInicio AND @fechaFin ORDER BY d.CFECHA, d.CSERIEDOCUMENTO, d.CFOLIO", reporteSqlDTO))
                reporteSqlDTO.datos.Load(lector);
            return reporteSqlDTO;
        }

        public ValidacionFacturaMontosDTO validacionTotales(string serie, string folio)
        {
            using (var db = empresa())
                return db.QueryFirstOrDefault<ValidacionFacturaMontosDTO>("SELECT COUNT(m.CIDMOVIMIENTO) AS cuantosProductos, d.CTOTAL AS total,"
                    + " COALESCE(SUM(m.CUNIDADES * m.CPRECIO), 0) AS totalCalculado FROM admDocumentos d LEFT JOIN admMovimientos m ON m.CIDDOCUMENTO = d.CIDDOCUMENTO"
                    + " WHERE d.CSERIEDOCUMENTO = @serie AND d.CFOLIO = @folio GROUP BY d.CIDDOCUMENTO", new { serie, folio });
        }

        /// <summary>
        /// Regresa los códigos que no existen como productos de la empresa (FacturaService los reporta como faltantes).
        /// </summary>
        public List<string> validarProductosExistentes(List<string> codigosProducto)
        {
            using (var db = empresa())
                return codigosProducto.Except(db.Query<string>("SELECT CCODIGOPRODUCTO FROM admProductos WHERE CCODIGOPRODUCTO IN @codigosProducto", new { codigosProducto })).ToList();
        }
    }
}
