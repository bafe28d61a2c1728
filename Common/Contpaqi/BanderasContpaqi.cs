/*
 * Two-member enum; with no explicit values, KeroSinError is 0 and KeroErrorNoExisteInformacion is
 * 1.
 */
namespace Common.Contpaqi
{
    public enum BanderasContpaqi
    {
        KeroSinError,
        KeroErrorNoExisteInformacion
    }
}
