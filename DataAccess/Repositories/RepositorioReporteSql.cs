using Common.Objetos;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioReporteSql : IRepositorioReporteSql
    {
        public ReporteSqlDTO reporteFacturas(ReporteSqlDTO reporteSqlDTO)
        {
            throw new System.NotImplementedException();
        }

        public ValidacionFacturaMontosDTO validacionTotales(string serie, string folio)
        {
            throw new System.NotImplementedException();
        }

        public List<string> validarProductosExistentes(List<string> codigosProducto)
        {
            throw new System.NotImplementedException();
        }
    }
}
