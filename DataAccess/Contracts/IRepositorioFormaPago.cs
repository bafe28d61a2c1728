/*
 * Declares a single unfiltered list of FormaPago records.
 */
using System.Collections.Generic;
using Common.Entities;

namespace DataAccess.Contracts
{
    public interface IRepositorioFormaPago
    {
        IEnumerable<FormaPago> entityList();
    }
}
