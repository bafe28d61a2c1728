/*
 * Declares the Domicilio repository: lookups by id, by persona (as entities or catalog rows) and
 * for client addresses, plus add and update. Every member takes a TipoConexion.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioDomicilio
    {
        IEnumerable<CatalogoDomicilio> clienteDomicilio(TipoConexion tipoConexion);
        Domicilio domicilioPorId(long idDomicilio, TipoConexion tipoConexion);
        IEnumerable<Domicilio> domiciliosPersona(long idPersona, TipoConexion tipoConexion);
        IEnumerable<CatalogoDomicilio> domiciliosPersonaCatalogo(long idPersona, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a whole Domicilio as the search input and returns CatalogoValidacionDomicilio
        /// rows, so a caller can compare before calling entityAdd.
        /// </summary>
        IEnumerable<CatalogoValidacionDomicilio> domiciliosSimilares(Domicilio domicilio, TipoConexion tipoConexion);
        long entityAdd(Domicilio domicilio, TipoConexion tipoConexion);
        long entityUpdate(Domicilio domicilio, TipoConexion tipoConexion);
    }
}
