/*
 * Holds a connection type that any caller can set but only derived classes can read.
 */
namespace Domain.Models
{
    public abstract class ModoConexion
    {
        /// <summary>
        /// Until set, it keeps the enum's default value.
        /// </summary>
        public Common.ValueObjects.TipoConexion tipoConexion
        {
            protected get;
            set;
        }
    }
}
