/*
 * Defines one parameterless catalogo query returning SegmentoCliente entries.
 */
using System.Collections.Generic;
using Common.Entities;

namespace DataAccess.Contracts
{
    public interface IRepositorioSegmentoCliente
    {
        IEnumerable<SegmentoCliente> catalogo();
    }
}
