/*
 * Lists every customer segment sorted by description, with a call to leer that passes no
 * TipoConexion.
 */
using System.Collections.Generic;
using Common.Entities;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioSegmentoCliente : RepositorioBase, IRepositorioSegmentoCliente
    {
        public IEnumerable<SegmentoCliente> catalogo()
        {
            return leer<SegmentoCliente>("SELECT * FROM SegmentoCliente ORDER BY descripcion");
        }
    }
}
