using System;

namespace jalvolio.Cec.CeContracts
{
    /// <summary>
    /// Chart header data: who prepared and checked it, project identity and a CRC.
    /// </summary>
    public interface ICEInformation:ICloneable
    {
		string CheckedDate { get; set; }
		string CheckedName { get; set; }
		string CRC { get; set; }
		bool IsEdited { get; set; } // this info will overwrite and is not stored in CE
		bool IsValid { get; set; } // this is not stored in CE, but only hold for current session
		string PreparedDate { get; set; }
		string PreparedName { get; set; }
		string ProjectId { get; set; }
		string ProjectName { get; set; }
		string ProjectVersion { get; set; }
        bool IsVerified { get; set; }
        bool IsChanged { get; set; }
        /// <summary>
        /// Redeclared so implementers supply their own text form.
        /// </summary>
        string ToString();
    }
}
