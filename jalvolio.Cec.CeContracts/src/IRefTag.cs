/*
 * Reference record that links a source, by type, name and id, to a CeObjectId.
 */
namespace jalvolio.Cec.CeContracts
{
    public interface IRefTag
    {
        string RefId { get; set; }
        string SourceType { get; set; }
        string SourceName { get; set; }
        string SourceId { get; set; }
		string CeObjectId { get; set; }
    }
}
