using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    /// <summary>
    /// Withdrawal operations. Every call forwards the inherited tipoConexion.
    /// </summary>
    public class RetiroModelo : ModoConexion
    {
        IRepositorioRetiro repositorioRetiro;
        /// <summary>
        /// Constructor
        /// </summary>
        public RetiroModelo()
        {
            repositorioRetiro = new RepositorioRetiro();
        }

        ///<summary>
        /// Guardar el retiro
        ///</summary>
        public long guardar(Retiro retiro)
        {
            // Inserts through entityAdd and returns a long. guardarRetiro calls a separate
            // repository routine that returns an int.
            return repositorioRetiro.entityAdd(retiro, tipoConexion);
        }

        ///<summary>
        /// Guardar el retiro diario
        ///</summary>
        public RetiroDiario guardarRetiroDiario(RetiroDiario retiroDiario)
        {
            // Returns the stored RetiroDiario. DevolucionModelo treats a null result as not saved
            // and skips its audit entry.
            return repositorioRetiro.guardarRetiroDiario(retiroDiario, tipoConexion);
        }
        ///<summary>
        /// Buscar el retiro diario
        ///</summary>
        public RetiroDiario buscarRetiroDiario(RetiroDiario retiroDiario)
        {
            return repositorioRetiro.buscarRetiroDiario(retiroDiario, tipoConexion);
        }
        ///<summary>
        /// Guardar el retiro
        ///</summary>
        public int guardarRetiro(Retiro retiro)
        {
            return repositorioRetiro.guardarRetiro(retiro, tipoConexion);
        }

        /// <summary>
        /// Método que devuelve los retiros realizados en una sucursal dada una fecha
        /// </summary>
        public IEnumerable<Retiro> buscarRetirosDiarios(RetiroDiario retiroDiario)
        {
            return repositorioRetiro.buscarRetirosDiarios(retiroDiario, tipoConexion);
        }
        /// <summary>
        /// Metodo para actualizar el número de impresión
        /// </summary>
        public int actualizarNumeroImpresion(Retiro retiro)
        {
            return repositorioRetiro.actualizarNumeroImpresion(retiro, tipoConexion);
        }
        /// <summary>
        /// Detalles de los ingresos en el dia clave:20171016 voutch:124893 
        /// </summary>
        public List<DetalleIngreso> detallesIngresos(int identificador, string usuarioCorte)
        {
            // identificador and usuarioCorte are forwarded unchanged to select the day's income
            // details.
            return repositorioRetiro.detallesIngresos(identificador, usuarioCorte, tipoConexion);
        }
    }
}
