/*
 * Data access for client records and incidents, fiscal data with its RFC checks, and the mail
 * addresses of each fiscal record. A fiscal record is linked to a client through idCliente, which
 * relacionarDatosFiscalesCliente can reassign. obtenerGuardarCorreosDatosFiscales replaces a
 * record's addresses as a whole set before reading them back.
 */
using Common.Catalogs;
using Common.Entities;
using Common.Utils;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioCliente : RepositorioBase, IRepositorioCliente
    {
        public long entityAdd(Cliente cliente, TipoConexion tipoConexion)
        {
            return agregar(cliente, tipoConexion);
        }

        public long entityUpdate(Cliente cliente, TipoConexion tipoConexion)
        {
            return actualizar(cliente, tipoConexion);
        }

        public Cliente clientePorId(long idCliente, TipoConexion tipoConexion)
        {
            return leerPrimero<Cliente>("SELECT * FROM Cliente WHERE idCliente = @idCliente", new { idCliente }, tipoConexion);
        }

        public bool buscarClientePorTelefono(string telefono, TipoConexion tipoConexion)
        {
            // True when any client already has that phone number.
            return primero<long>("SELECT COUNT(*) FROM Cliente WHERE telefono = @telefono", new { telefono }, tipoConexion) > 0;
        }

        public IEnumerable<CatalogoCliente> catalogo(bool aplicaCredito)
        {
            // When @aplicaCredito is true, only credit clients are kept; when it is false, NOT
            // @aplicaCredito holds for every row, so all clients are listed. The left join keeps
            // clients that have no Persona row, and CONCAT_WS skips null name parts.
            return leer<CatalogoCliente>(
                "SELECT c.idCliente, c.telefono, CONCAT_WS(' ', p.nombre, p.apellidoPaterno, p.apellidoMaterno) AS nombre FROM Cliente c " +
                "LEFT JOIN Persona p ON p.idPersona = c.idPersona WHERE c.aplicaCredito = 1 OR NOT @aplicaCredito ORDER BY c.idCliente",
                new { aplicaCredito });
        }

        public long guardarIncidencia(IncidenciaCliente incidenciaCliente, TipoConexion tipoConexion)
        {
            return agregar(incidenciaCliente, tipoConexion);
        }

        public long actualizarIncidencia(IncidenciaCliente incidenciaCliente, TipoConexion tipoConexion)
        {
            return actualizar(incidenciaCliente, tipoConexion);
        }

        public IncidenciaCliente incidenciaClientePorId(long idIncidenciaCliente, TipoConexion tipoConexion)
        {
            return leerPrimero<IncidenciaCliente>("SELECT * FROM IncidenciaCliente WHERE idIncidenciaCliente = @idIncidenciaCliente", new { idIncidenciaCliente }, tipoConexion);
        }

        public long registrarDatosFiscales(DatosFiscales datosFiscales, TipoConexion tipoConexion)
        {
            return agregar(datosFiscales, tipoConexion);
        }

        public long actualizarDatosFiscales(DatosFiscales datosFiscales, TipoConexion tipoConexion)
        {
            return actualizar(datosFiscales, tipoConexion);
        }

        public DatosFiscales obtenerDatosFiscales(long idCliente, long idDatosFiscales, bool porIdDatosFiscales, string rfc, bool porRfc, TipoConexion tipoConexion)
        {
            // The key takes precedence over the RFC, and the RFC over the client. For example,
            // porIdDatosFiscales false and porRfc true searches by rfc and ignores both ids.
            string filtro = porIdDatosFiscales ? "idDatosFiscales = @idDatosFiscales" : porRfc ? "rfc = @rfc" : "idCliente = @idCliente";
            // Ordering by descending key makes the first row the most recent record when several
            // match a client or an RFC.
            return leerPrimero<DatosFiscales>("SELECT * FROM DatosFiscales WHERE " + filtro + " ORDER BY idDatosFiscales DESC",
                new { idCliente, idDatosFiscales, rfc }, tipoConexion);
        }

        public List<CatalogoDatosFiscales> obtenerDatosFiscales(long idCliente, TipoConexion tipoConexion)
        {
            // Returns only key, name and RFC, oldest record first.
            return leer<CatalogoDatosFiscales>("SELECT idDatosFiscales, nombreRazonSocial, rfc FROM DatosFiscales WHERE idCliente = @idCliente ORDER BY idDatosFiscales",
                new { idCliente }, tipoConexion);
        }

        public IEnumerable<DatosFiscales> catalogoDatosFiscales(TipoConexion tipoConexion)
        {
            return leer<DatosFiscales>("SELECT * FROM DatosFiscales ORDER BY nombreRazonSocial", null, tipoConexion);
        }

        public int actualizarRegimenFiscal(long idDatosFiscales, string regimenFiscal, string usoCfdi, TipoConexion tipoConexion)
        {
            return ejecutar("UPDATE DatosFiscales SET regimenFiscal = @regimenFiscal, usoCfdi = @usoCfdi WHERE idDatosFiscales = @idDatosFiscales",
                new { idDatosFiscales, regimenFiscal, usoCfdi }, tipoConexion);
        }

        public bool validarRfcExistente(string rfc, long idCliente, TipoConexion tipoConexion)
        {
            // An RFC in the generic list never counts as taken. Any other RFC counts as taken when
            // a record of a different client carries it, so a client's own records are not
            // reported.
            return !Listas.rfcGenericos().Contains(rfc)
                && primero<long>("SELECT COUNT(*) FROM DatosFiscales WHERE rfc = @rfc AND idCliente <> @idCliente", new { rfc, idCliente }, tipoConexion) > 0;
        }

        public int relacionarDatosFiscalesCliente(long idDatosFiscales, long idCliente, TipoConexion tipoConexion)
        {
            return ejecutar("UPDATE DatosFiscales SET idCliente = @idCliente WHERE idDatosFiscales = @idDatosFiscales", new { idDatosFiscales, idCliente }, tipoConexion);
        }

        public List<CorreoDatosFiscales> obtenerGuardarCorreosDatosFiscales(List<CorreoDatosFiscales> correos, long idDatosFiscales, AccionesEntidad accion, TipoConexion tipoConexion)
        {
            if (accion == AccionesEntidad.GUARDAR)
            {
                // GUARDAR replaces the whole set: the old addresses are deleted before the new
                // ones are inserted.
                ejecutar("DELETE FROM CorreoDatosFiscales WHERE idDatosFiscales = @idDatosFiscales", new { idDatosFiscales }, tipoConexion);
                // Blank or whitespace addresses are skipped; a null list throws
                // ArgumentNullException from Where.
                foreach (var correo in correos.Where(c => !string.IsNullOrWhiteSpace(c.correo)))
                {
                    // The caller's objects are changed in place: the key is cleared and the parent
                    // is set to this record before each insert.
                    correo.idCorreoDatosFiscales = 0;
                    correo.idDatosFiscales = idDatosFiscales;
                    agregar(correo, tipoConexion);
                }
            }
            // Any action other than GUARDAR only reads; the addresses come back ordered by key.
            return leer<CorreoDatosFiscales>("SELECT * FROM CorreoDatosFiscales WHERE idDatosFiscales = @idDatosFiscales ORDER BY idCorreoDatosFiscales",
                new { idDatosFiscales }, tipoConexion);
        }
    }
}
