/*
 * Reads addresses by id, by person and for clients, builds one-line catalog descriptions, finds
 * possible duplicate addresses, and adds or updates addresses.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioDomicilio : RepositorioBase, IRepositorioDomicilio
    {
        /// <summary>
        /// Ends with a space so callers can append a WHERE clause. CONCAT_WS skips NULL parts, so a
        /// NULL numeroInterior adds no extra space, and the LEFT JOIN keeps addresses that have no
        /// colonia.
        /// </summary>
        const string catalogoDomicilio = "SELECT d.idDomicilio, CONCAT_WS(' ', d.calle, d.numeroExterior, d.numeroInterior, c.descripcion, d.codigoPostal) AS descripcion " +
            "FROM Domicilio d LEFT JOIN Colonia c ON c.idColonia = d.idColonia ";

        public IEnumerable<CatalogoDomicilio> clienteDomicilio(TipoConexion tipoConexion)
        {
            // Keeps only active addresses (estatus 1) whose person appears in Cliente.
            return leer<CatalogoDomicilio>(catalogoDomicilio + "WHERE d.estatus = 1 AND d.idPersona IN (SELECT idPersona FROM Cliente) ORDER BY d.idDomicilio", null, tipoConexion);
        }

        public Domicilio domicilioPorId(long idDomicilio, TipoConexion tipoConexion)
        {
            return leerPrimero<Domicilio>("SELECT * FROM Domicilio WHERE idDomicilio = @idDomicilio", new { idDomicilio }, tipoConexion);
        }

        public IEnumerable<Domicilio> domiciliosPersona(long idPersona, TipoConexion tipoConexion)
        {
            // Unlike domiciliosPersonaCatalogo, this returns addresses of every status.
            return leer<Domicilio>("SELECT * FROM Domicilio WHERE idPersona = @idPersona ORDER BY idDomicilio", new { idPersona }, tipoConexion);
        }

        public IEnumerable<CatalogoDomicilio> domiciliosPersonaCatalogo(long idPersona, TipoConexion tipoConexion)
        {
            return leer<CatalogoDomicilio>(catalogoDomicilio + "WHERE d.estatus = 1 AND d.idPersona = @idPersona ORDER BY d.idDomicilio", new { idPersona }, tipoConexion);
        }

        /// <summary>
        /// Otros domicilios con la misma calle, número exterior y colonia, con el nombre de su persona.
        /// </summary>
        public IEnumerable<CatalogoValidacionDomicilio> domiciliosSimilares(Domicilio domicilio, TipoConexion tipoConexion)
        {
            // numeroInterior and codigoPostal are not compared, so different interior numbers in
            // one building still match. The address's own id is excluded, so it never matches
            // itself.
            return leer<CatalogoValidacionDomicilio>("SELECT d.idDomicilio, d.idPersona, CONCAT_WS(' ', p.nombre, p.apellidoPaterno, p.apellidoMaterno) AS nombre, " +
                "CONCAT_WS(' ', d.calle, d.numeroExterior, d.numeroInterior, d.codigoPostal) AS domicilio FROM Domicilio d LEFT JOIN Persona p ON p.idPersona = d.idPersona " +
                "WHERE d.calle = @calle AND d.numeroExterior = @numeroExterior AND d.idColonia = @idColonia AND d.idDomicilio <> @idDomicilio ORDER BY d.idDomicilio",
                new { domicilio.calle, domicilio.numeroExterior, domicilio.idColonia, domicilio.idDomicilio }, tipoConexion);
        }

        public long entityAdd(Domicilio domicilio, TipoConexion tipoConexion)
        {
            return agregar(domicilio, tipoConexion);
        }

        public long entityUpdate(Domicilio domicilio, TipoConexion tipoConexion)
        {
            return actualizar(domicilio, tipoConexion);
        }
    }
}
