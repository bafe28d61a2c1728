/*
 * Saves employee acquisitions and lists or fetches them through the acquisition repository with
 * the inherited connection type. A save inserts when the id is 0 and updates otherwise. Any
 * positive result is followed by recording stock movements through AjustesAlmacenModelo.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class AdquisicionEmpleadoModelo : ModoConexion
    {
        IRepositorioAdquisicionEmpleado repositorioAdquisicionEmpleado;
        public AdquisicionEmpleadoModelo()
        {
            repositorioAdquisicionEmpleado = new RepositorioAdquisicionEmpleado();
        }
        public long guardar(AdquisicionEmpleado adquisicionEmpleado)
        {
            long resultado = 0;
            if (adquisicionEmpleado.idAdquisicionEmpleado == 0)
            {
                resultado = repositorioAdquisicionEmpleado.entityAdd(adquisicionEmpleado, tipoConexion);
            }
            else
            {
                resultado = repositorioAdquisicionEmpleado.entityUpdate(adquisicionEmpleado, tipoConexion);
            }
            // Runs after updates as well as inserts, so each successful edit calls
            // guardarMovimientosAdquisicion again. A result of 0 or less writes no movements and
            // is returned as is.
            if (resultado > 0)
            {
                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                ajustesAlmacenModelo.guardarMovimientosAdquisicion(adquisicionEmpleado);
            }
            return resultado;
        }
        public IEnumerable<AdquisicionEmpleado> listadoAdquisicion(long idEmpleado, EstatusAdquisicion estatusAdquisicion)
        {
            return repositorioAdquisicionEmpleado.listadoAdquisicion(idEmpleado, estatusAdquisicion,tipoConexion);
        }
        public AdquisicionEmpleado buscarAdquisicionPorId(long idAdquisicionEmpleado)
        {
            return repositorioAdquisicionEmpleado.buscarAdquisicionPorId(idAdquisicionEmpleado,tipoConexion);
        }
    }
}
