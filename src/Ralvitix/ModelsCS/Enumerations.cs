/*
 * Severity levels passed with log messages, and the counter topic sent with statistics, where
 * AddisonToKK is fixed to 1.
 */
namespace Ralvitix.ModelsCS.Enumerations
{
    public enum FehlerArten
    {
        Meldung,
        Information,
        HinweiseAnwender,
        CustomMessageInfo,
        CustomMessageObligatory,
        Warnung,
        Fehler,
        Error,
        Schwerwiegend
    }

    public enum LizenzServerZaehlThema
    {
        AddisonToKK = 1
    }
}
