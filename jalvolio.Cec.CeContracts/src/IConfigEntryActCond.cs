/*
 * Configuration entry of the ActCond kind: id, value, short value, group and CRC.
 */
namespace jalvolio.Cec.CeContracts
{
    public interface IConfigEntryActCond
    {
        string Id { get; set; }

        string ActCondValue { get; set; }

        string ShortValue { get; set; }

        string Group { get; set; }

        string CRC { get; set; }

        string ToString();

    }
   
}
