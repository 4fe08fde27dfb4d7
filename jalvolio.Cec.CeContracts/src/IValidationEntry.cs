/*
 * Validation rule for a target id: a regular expression, whether empty input is allowed, a message
 * reference id, a description and a CRC.
 */
namespace jalvolio.Cec.CeContracts
{
    public interface IValidationEntry
    {
        string  ValidationId { get; set; }
        string TargetId { get; set; }
        bool CanEmpty { get; set; }
        string RegularExpression { get; set; }
        string MessageRefId { get; set; }
        string Description { get; set; }
        string CRC { get; set; }

        string ToString();
    }
}
