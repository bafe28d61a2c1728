using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioConfiguracionImpresoras
    {
        bool eliminiarImpresora(int idConfiguracion, string elementoImpresion);
        int entityAdd(ConfiguracionImpresoras configuracionImpresoras, TipoConexion tipoConexion);
        int entityUpdate(ConfiguracionImpresoras configuracionImpresoras, TipoConexion tipoConexion);
        IEnumerable<ConfiguracionImpresoras> impresorasEquipo(string nombreEquipo);
    }
}
