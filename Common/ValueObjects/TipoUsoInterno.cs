/*
 * SurtirMaterial is 0, so UsoInterno.tipo defaults to it.
 */
namespace Common.ValueObjects
{
    public enum TipoUsoInterno
    {
        SurtirMaterial,
        SacarMaterialDelTaller
    }
}
