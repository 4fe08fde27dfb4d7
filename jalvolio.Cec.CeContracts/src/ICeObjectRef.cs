/*
 * Refers to a cause or an effect by id, name and description.
 */
namespace jalvolio.Cec.CeContracts
{
    public interface ICeObjectRef
    {
        string IdRef { get; set; }

        string NameRef { get; set; }

        string DescriptionRef { get; set; }
    }
}
