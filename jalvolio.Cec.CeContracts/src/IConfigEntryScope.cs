/*
 * Configuration entry for a scope value, marked internal or not, with a CRC.
 */
namespace jalvolio.Cec.CeContracts
{
    public interface IConfigEntryScope
    {
        string Id { get; set; }

        string ScopeValue { get; set; }

        bool IsInternal { get; set; }

        string CRC { get; set; }

        string ToString();

    }

}
