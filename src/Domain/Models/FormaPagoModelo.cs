/*
 * Returns the payment-form catalogue by forwarding to a RepositorioFormaPago created in the
 * constructor; the connection mode inherited from ModoConexion is not passed to it.
 */
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class FormaPagoModelo: ModoConexion
    {
        //consumiendo repositorio de datos
        private IRepositorioFormaPago repositorioFormaPago;

        public FormaPagoModelo()
        {
            repositorioFormaPago = new RepositorioFormaPago();
        }

        public IEnumerable<FormaPago> catalogo()
        {
            return repositorioFormaPago.entityList();
        }    
    }
}
