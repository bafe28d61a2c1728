/*
 * Single member whose name forms the folder and CARPETA_ setting in Utils.
 */
namespace Common.ValueObjects
{
    public enum ArchivoFTP
    {
        imagenPRODUCTO
    }
}
