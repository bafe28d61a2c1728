using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.Utils;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;
using System.Data;

namespace Domain.Models
{
    /// <summary>
    /// Shortage records. It also exposes an employee key lookup through an EmpleadoModelo created
    /// with each instance.
    /// </summary>
    public class FaltanteModelo : ModoConexion
    {
        IRepositorioFaltante repositorioFaltante;
        EmpleadoModelo empleadoModelo = new EmpleadoModelo();
        /// <summary>
        /// Constructor
        /// </summary>
        public FaltanteModelo()
        {
            repositorioFaltante = new RepositorioFaltante();
        }

        ///<summary>
        ///Método que devuelve la lista de faltantes
        ///</summary>
        public IEnumerable<Faltante> listaFaltantes()
        {
            return repositorioFaltante.entityList();
        }

        ///<summary>
        ///Guarda o actualiza un registro en la Base de datos
        ///</summary>
        public int guardar(Faltante faltante)
        {
            int resultado = 0;
            // An id of 0 inserts and any other id updates. The repository result is narrowed with
            // an explicit cast to int before returning.
            if (faltante.idFaltante == 0)
                resultado = (int)repositorioFaltante.entityAdd(faltante, tipoConexion);
            else
                resultado = (int)repositorioFaltante.entityUpdate(faltante, tipoConexion);
            return resultado;
        }

        ///<summary>
        /// Método que determina si existe un registro con la misma clave
        ///</summary>
        public bool validarExistente(Faltante faltante)
        {
            return repositorioFaltante.validarExistente(faltante, tipoConexion);
        }

        ///<summary>
        /// Método para obtener la lista de faltantes
        ///</summary>
        public DataTable listaFaltantes(string estatus)
        {
            return repositorioFaltante.listaFaltantes(estatus, tipoConexion);
        }

        ///<summary>
        /// Me busca por el numero personal y regresa la clave personal
        ///</summary>
        public string obtenerBuscarClavePersonal(string clavePersonal)
        {
            // Delegates to EmpleadoModelo, so the search runs on that model's own connection
            // setting, not this one's.
            return empleadoModelo.obtenerBuscarClavePersonal(clavePersonal);
        }
    }
}
