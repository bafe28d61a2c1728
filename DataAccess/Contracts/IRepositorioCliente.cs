/*
 * Declares the repository contract for clients, their fiscal data (DatosFiscales and its email
 * list) and their incidencias. DatosFiscales can be registered on their own, then tied to a client
 * with relacionarDatosFiscalesCliente, so the two calls are separate steps for the caller.
 * catalogo takes only an aplicaCredito flag and no TipoConexion.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCliente
    {
        long actualizarDatosFiscales(DatosFiscales datosFiscales, TipoConexion tipoConexion);
        long actualizarIncidencia(IncidenciaCliente incidenciaCliente, TipoConexion tipoConexion);
        /// <summary>
        /// The connection parameter is named lOCAL; it is an ordinary TipoConexion argument like
        /// the others.
        /// </summary>
        int actualizarRegimenFiscal(long idDatosFiscales, string regimenFiscal, string usoCfdi, TipoConexion lOCAL);
        bool buscarClientePorTelefono(string telefono, TipoConexion tipoConexion);
        IEnumerable<CatalogoCliente> catalogo(bool aplicaCredito);
        IEnumerable<DatosFiscales> catalogoDatosFiscales(TipoConexion tipoConexion);
        Cliente clientePorId(long idCliente, TipoConexion tipoConexion);
        long entityAdd(Cliente cliente, TipoConexion tipoConexion);
        long entityUpdate(Cliente cliente, TipoConexion tipoConexion);
        long guardarIncidencia(IncidenciaCliente incidenciaCliente, TipoConexion tipoConexion);
        IncidenciaCliente incidenciaClientePorId(long idIncidenciaCliente, TipoConexion tipoConexion);
        /// <summary>
        /// Overload by client id alone that returns a List&lt;CatalogoDatosFiscales&gt;.
        /// </summary>
        List<CatalogoDatosFiscales> obtenerDatosFiscales(long idCliente, TipoConexion tipoConexion);
        /// <summary>
        /// This overload returns a single DatosFiscales and carries both an id and an rfc, each
        /// paired with a bool (porIdDatosFiscales, porRfc) that tells the implementation which key
        /// to use.
        /// </summary>
        DatosFiscales obtenerDatosFiscales(long idCliente, long idDatosFiscales, bool porIdDatosFiscales, string rfc, bool porRfc, TipoConexion tipoConexion);
        /// <summary>
        /// One member for both reading and saving emails: the AccionesEntidad argument picks the
        /// action, and the list goes in and a list comes back.
        /// </summary>
        List<CorreoDatosFiscales> obtenerGuardarCorreosDatosFiscales(List<CorreoDatosFiscales> correos, long idDatosFiscales, AccionesEntidad accion, TipoConexion tipoConexion);
        long registrarDatosFiscales(DatosFiscales datosFiscales, TipoConexion tipoConexion);
        int relacionarDatosFiscalesCliente(long idDatosFiscales, long idCliente, TipoConexion tipoConexion);
        /// <summary>
        /// Takes an idCliente as well as the rfc, and answers with a bool.
        /// </summary>
        bool validarRfcExistente(string rfc, long idCliente, TipoConexion tipoConexion);
    }
}
