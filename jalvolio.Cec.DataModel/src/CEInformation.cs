using System;
using System.ComponentModel;
using System.Globalization;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.DataModel
{
    /// <summary>
    /// Header of a chart: project, version, who prepared and checked it and when.
    /// </summary>
    public class CEInformation : ICEInformation, IDataErrorInfo, ICloneable
    {
        #region Constructors
        public CEInformation()
            : this(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false, false)
        {
        }

        public CEInformation(string crc, string projectid, string projectname, string projectversion,
            string preparedname, string prepareddate, string checkedname, string checkeddate,
            bool ischanged, bool isverified)
        {
            CRC = crc;
            ProjectId = projectid;
            ProjectName = projectname;
            ProjectVersion = projectversion;
            PreparedName = preparedname;
            PreparedDate = prepareddate;
            CheckedName = checkedname;
            CheckedDate = checkeddate;
            IsChanged = ischanged;
            IsVerified = isverified;
        }
        #endregion

        #region ICEInformation Members
        public string CheckedDate { get; set; }
        public string CheckedName { get; set; }
        public string CRC { get; set; }
        public bool IsEdited { get; set; }
        public string PreparedDate { get; set; }
        public string PreparedName { get; set; }
        public string ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string ProjectVersion { get; set; }
        public bool IsVerified { get; set; }
        public bool IsChanged { get; set; }

        /// <summary>
        /// True if no validated property has an error; the setter is empty (nothing stores it).
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (string property in ValidatedProperties)
                {
                    if (GetValidationError(property) != null)
                    {
                        return false;
                    }
                }
                return true;
            }
            set { }
        }

        /// <summary>
        /// -used for CRC
        /// </summary>
        public override string ToString()
        {
            return string.Format(new CultureInfo("de-DE"), "{0}{1}{2}{3}{4}{5}{6}{7}{8}",
                ProjectId, ProjectName, ProjectVersion, PreparedName, PreparedDate, CheckedName, CheckedDate, IsChanged, IsVerified);
        }

        public Object Clone()
        {
            CEInformation info = new CEInformation(CRC, ProjectId, ProjectName, ProjectVersion, PreparedName, PreparedDate, CheckedName, CheckedDate, IsChanged, IsVerified);
            info.IsEdited = IsEdited;
            return info;
        }
        #endregion

        #region IDataErrorInfo Members
        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }

        static readonly string[] ValidatedProperties =
        {
            "ProjectName",
            "ProjectId",
            "ProjectVersion",
            "PreparedDate",
            "PreparedName",
            "CheckedDate",
            "CheckedName"
        };
        #endregion

        string GetValidationError(string propertyName)
        {
            switch (propertyName)
            {
                case "ProjectName":
                    return CEObject.ValidateText(ProjectName, "txtProjectName", @"\w+[\w\s-_]{5,}", false);
                case "ProjectId":
                    return CEObject.ValidateText(ProjectId, "txtProjectId", @"[A-Za-z][0-9A-Za-z_]{3,}", false);
                case "ProjectVersion":
                    return CEObject.ValidateText(ProjectVersion, "txtProjectVersion", @"[0-9][0-9\.]{1,4}", false);
                case "PreparedDate":
                    return CEObject.ValidateText(PreparedDate, "txtPrepDate", @"^(19|20)\d\d[//](0[1-9]|1[012])[//](0[1-9]|[12][0-9]|3[01])$", false);
                case "PreparedName":
                    return CEObject.ValidateText(PreparedName, "txtPrepName", @"[0-9A-Za-z- ]{2,40}", false);
                case "CheckedDate":
                    return CEObject.ValidateText(CheckedDate, "txtCheckDate", @"^(19|20)\d\d[//](0[1-9]|1[012])[//](0[1-9]|[12][0-9]|3[01])$", false);
                case "CheckedName":
                    return CEObject.ValidateText(CheckedName, "txtCheckName", @"[0-9A-Za-z- ]{2,40}", false);
            }
            return null;
        }
    }
}
