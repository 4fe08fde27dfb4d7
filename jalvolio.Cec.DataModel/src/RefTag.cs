/*
 * Plain data holder with six string properties for one reference entry; IecVariable.ToString
 * includes five of them in its output.
 */
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.DataModel
{
    public class RefTag : IRefTag
    {
      public string RefId {get; set;}

      public string SourceType {get; set;}

      public string SourceName { get; set; }

      public string SourceId { get; set; }

      public string CeObjectId { get; set; }

      public string CeObjectName { get; set; }
    }

}
