/*
 * Uniforme catalogue access: a list ordered by descripcion with an optional placeholder, insert
 * and update, and single lookups by codigo or by id on the connection given.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioUniformes : RepositorioBase, IRepositorioUniformes
    {
        public IEnumerable<Uniforme> catalogo(bool esCombo)
        {
            List<Uniforme> lista = leer<Uniforme>("SELECT * FROM Uniforme ORDER BY descripcion");
            if (esCombo)
            {
                // The placeholder sits at index 0 so a combo shows it first, and real uniforms
                // start at index 1.
                lista.Insert(0, new Uniforme { codigo = "", descripcion = "--SELECCIONE--" });
            }
            return lista;
        }

        public long entityAdd(Uniforme uniforme, TipoConexion tipoConexion)
        {
            return agregar(uniforme, tipoConexion);
        }

        public long entityUpdate(Uniforme uniforme, TipoConexion tipoConexion)
        {
            return actualizar(uniforme, tipoConexion);
        }

        public Uniforme uniformePorCodigo(string codigo, TipoConexion tipoConexion)
        {
            // If several uniforms share a codigo, only the first row leerPrimero yields is
            // returned.
            return leerPrimero<Uniforme>("SELECT * FROM Uniforme WHERE codigo = @codigo", new { codigo }, tipoConexion);
        }

        public Uniforme uniformePorId(long idUniforme, TipoConexion tipoConexion)
        {
            return leerPrimero<Uniforme>("SELECT * FROM Uniforme WHERE idUniforme = @idUniforme", new { idUniforme }, tipoConexion);
        }
    }
}
