using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.DataModel
{
    /// <summary>
    /// Reference from a group to a cause or an effect; only IdRef is stored in the chart file,
    /// name and description are filled from the referenced object.
    /// </summary>
    public class CeObjectRef : ICeObjectRef
    {
        public string IdRef { get; set; }

        public string NameRef { get; set; }

        public string DescriptionRef { get; set; }
    }
}
