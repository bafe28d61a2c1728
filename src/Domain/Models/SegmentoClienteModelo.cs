/*
 * Exposes the client segment catalog by delegating to the repository created in the constructor,
 * with no connection type passed.
 */
using System.Collections.Generic;
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class SegmentoClienteModelo : ModoConexion
    {

        private IRepositorioSegmentoCliente repositorioSegmentoCliente;

        public SegmentoClienteModelo()
        {
            repositorioSegmentoCliente = new RepositorioSegmentoCliente();
        }

        public IEnumerable<SegmentoCliente> catalogo()
        {
            return repositorioSegmentoCliente.catalogo();
        }
    }
}
