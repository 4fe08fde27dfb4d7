/*
 * Contract for the chart-information editor. CurrentInformation and OldInformation hold two
 * separate ICEInformation objects, the string properties expose the editable fields for binding,
 * and IsReadOnlyMode flags read-only display.
 */
using System;

namespace jalvolio.Cec.CeContracts
{
    public interface ICEInformationViewModel:ICloneable
    {
		#region -------------------- properties --------------------

		ICEInformation CurrentInformation { get; set; }
		ICEInformation OldInformation { get; set; }
        
		bool IsReadOnlyMode { get; set; }
        
		string CheckedDate { get; set; }
        string CheckedName { get; set; }
        string PreparedDate { get; set; }
        string PreparedName { get; set; }
        string ProjectId { get; set; }
        string ProjectName { get; set; }
        string ProjectVersion { get; set; }

		#endregion
    }
}
