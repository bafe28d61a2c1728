/*
 * Single-method contract: show a status text on a System.Drawing background colour.
 */
using System.Drawing;

namespace Common.Contracts
{
    public interface IOpenerFacturas
    {
        void cambiarTextoEstatus(string texto, Color colorFondo);
    }
}
