/*
 * Holds three constants, forced, bypassed and NULL, each stored as a string and an id, plus a CRC.
 */
namespace jalvolio.Cec.CeContracts
{
    public interface IConfigEntryStaticConstants
    {
        string CeForcedString { get; set; }
        string CeBypassedString { get; set; }
        string CeNULLString { get; set; }
        string CeForcedId { get; set; }
        string CeBypassedId { get; set; }
        string CeNULLId { get; set; }
        string CRC { get; set; }

        string ToString();
    }

}
