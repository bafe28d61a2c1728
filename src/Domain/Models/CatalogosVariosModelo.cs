/*
 * Exposes the employee acquisition catalog: catalogo forwards esCombo to the repository's
 * catalogoAquisicionEmpleados and returns its list without passing tipoConexion.
 */
namespace Domain.Models
{
    using Common.Entities;
    using System.Collections.Generic;

    public class CatalogosVariosModelo : ModoConexion
    {
        private DataAccess.Contracts.IRepositorioCatalogosVarios repositorioCatalogosVarios;

        public CatalogosVariosModelo()
        {
            repositorioCatalogosVarios = new DataAccess.Repositories.RepositorioCatalogosVarios();
        }
        public IEnumerable<CatalogoAdquisicion> catalogo(bool esCombo)
        {
            return repositorioCatalogosVarios.catalogoAquisicionEmpleados(esCombo);
        }
    }
}
