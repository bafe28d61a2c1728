/*
 * Forwards saves, lookups and updates of counting calendars to a repository created in the
 * constructor, each on the inherited tipoConexion. guardar always inserts and actualizar always
 * updates, so the caller chooses which one applies.
 */
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class CalendarioConteoModelo : ModoConexion
    {
        /// <summary>
        /// Variable que hace referencia a los métodos relacionados con la tabla calendario Conteo.
        /// </summary>
        private IRepositorioCalendarioConteo repositorioCalendarioConteo;

        public CalendarioConteoModelo()
        {
            this.repositorioCalendarioConteo = new RepositorioCalendarioConteo();
        }

        public long guardar(CalendarioConteo calendarioConteo)
        {
            return repositorioCalendarioConteo.entityAdd(calendarioConteo, tipoConexion);
        }

        /// <summary>
        /// Takes a calendar as the search filter and returns a single calendar, not a list.
        /// </summary>
        public CalendarioConteo listadoCalendario(CalendarioConteo calendarioConteo)
        {
            return repositorioCalendarioConteo.listadoCalendario(calendarioConteo, tipoConexion);
        }
        public long actualizar(CalendarioConteo calendarioConteo)
        {
            return repositorioCalendarioConteo.entityUpdate(calendarioConteo, tipoConexion);
        }

    }
}
