using System;
using System.Linq;
using Common.Entities;
using Common.Objetos;
using Domain.Models;
using Xunit;
using Xunit.Abstractions;

namespace Domain.Tests
{
    public class HumoReportes
    {
        readonly ITestOutputHelper salida;
        public HumoReportes(ITestOutputHelper salida) { this.salida = salida; }

        [Fact]
        public void todos()
        {
            var m = new ReporteModelo();
            var fallas = 0;
            foreach (var metodo in typeof(ReporteModelo).GetMethods().Where(x => x.DeclaringType == typeof(ReporteModelo)))
            {
                var args = metodo.GetParameters().Select(p => p.ParameterType == typeof(ReporteDTO) ? new ReporteDTO { fechaInicio = DateTime.Now.AddYears(-1), fechaFin = DateTime.Now.AddDays(1) }
                    : p.ParameterType == typeof(Reporte) ? new Reporte { consulta = "SELECT * FROM Ticket WHERE fechaCreacion BETWEEN @fechaInicio AND @fechaFin", fechaFin = DateTime.Now } 
                    : p.ParameterType == typeof(string) ? (object)"SELECT 1 AS uno" : p.ParameterType == typeof(bool) ? (object)true : (object)DateTime.Now).ToArray();
                try { var r = metodo.Invoke(m, args); salida.WriteLine(metodo.Name + " ok " + ((r as ReporteDTO)?.datos?.Rows.Count)); }
                catch (Exception e) { fallas++; salida.WriteLine(metodo.Name + " FALLA " + (e.InnerException ?? e).Message); }
            }
            Assert.Equal(0, fallas);
        }
    }
}
