/*
 * Reads and saves the folder-structure and branch-structure catalogs. Every call here is made
 * without a TipoConexion except the save, which uses LOCAL.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioSello : RepositorioBase, IRepositorioSello
    {
        public List<EstructuraSucursal> filtroEstructuraSucursal(string filtro, string codigoPrincipal)
        {
            // The filter is wrapped in % so it matches anywhere in codigo or descripcion, within
            // one codigoPrincipal. A null filtro becomes "%%" and matches every non-null value.
            return leer<EstructuraSucursal>("SELECT * FROM EstructuraSucursal WHERE codigoPrincipal = @codigoPrincipal " +
                "AND (codigo LIKE @filtro OR descripcion LIKE @filtro) ORDER BY codigo", new { filtro = "%" + filtro + "%", codigoPrincipal });
        }

        public EstructuraSucursal guardarEstructuraSucursal(EstructuraSucursal estructuraSucursal)
        {
            // An id of 0 marks a new record to insert, and any other id updates the existing one.
            // The same instance is returned, carrying whatever agregar set on it.
            if (estructuraSucursal.idEstructuraSucursal == 0)
                agregar(estructuraSucursal, TipoConexion.LOCAL);
            else
                actualizar(estructuraSucursal, TipoConexion.LOCAL);
            return estructuraSucursal;
        }

        public List<EstructuraCarpetas> obtenerEstructura(string nivelPadre)
        {
            return leer<EstructuraCarpetas>("SELECT * FROM EstructuraCarpetas WHERE nivelPadre = @nivelPadre ORDER BY codigo", new { nivelPadre });
        }

        public List<EstructuraSucursal> obtenerEstructuraSucursal(string sucursal, string padre)
        {
            return leer<EstructuraSucursal>("SELECT * FROM EstructuraSucursal WHERE sucursal = @sucursal AND padre = @padre ORDER BY codigo", new { sucursal, padre });
        }

        public EstructuraSucursal obtenerEstructuraSucursal(string codigo)
        {
            // Matches by codigo alone, unlike the overload above, which lists the children of a
            // padre within a sucursal.
            return leerPrimero<EstructuraSucursal>("SELECT * FROM EstructuraSucursal WHERE codigo = @codigo", new { codigo });
        }
    }
}
