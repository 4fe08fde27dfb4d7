/*
 * Configuration entry for one intersection value: id, value, description, an IsSetting flag and a
 * CRC.
 */
namespace jalvolio.Cec.CeContracts
{
    public interface IConfigEntryIntersectionValue
    {
        string Id { get; set; }
        string IntersectionValue { get; set; }
        string Description { get; set; }
        bool IsSetting { get; set; }
        string CRC { get; set; }
        string ToString();
    }   
}
