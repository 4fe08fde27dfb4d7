/*
 * Contract for one variable in the chart's variable list. Its main text fields each have a
 * ReadOnly flag, and it also carries OPC path, PID, fetch name, CRC, state flags and a list of
 * IRefTag entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace jalvolio.Cec.CeContracts
{
    public interface IIecVariable:ICloneable
    {
        #region -------------------- properties --------------------
        
        string Id { get; set; }
        bool IsConflict { get; set; }
        string CecName { get; set; }
        bool CecNameIsReadOnly { get; set; }
        string IecName { get; set; }
        bool IecNameIsReadOnly { get; set; }
        string DataType { get; set; }
        bool DataTypeIsReadOnly { get; set; }
        string Scope { get; set; }
        bool ScopeIsReadOnly { get; set; }
        string Description { get; set; }
        bool DescriptionIsReadOnly { get; set; }
        bool IsBooleanDataType { get; set; }
        string FetchIecName { get; set; }
        string OpcPathName { get; set; }
        bool OpcPathNameIsReadOnly { get; set; }
        string PId { get; set; }
        bool PIdIsReadOnly { get; set; }
        string CRC { get; set; }
        /// <summary>
        /// CurrentIecVariable has the variable's own interface type, so one instance can refer to
        /// another IIecVariable.
        /// </summary>
        IIecVariable CurrentIecVariable { get; set; }
        List<IRefTag> RefList { get; set; }
        /// <summary>
        /// IsValid has only a getter, while IsChanged, IsVerified, IsCeObject and IsDuplicated can
        /// be set by callers.
        /// </summary>
        bool IsValid { get; }
        bool IsChanged { get; set; }
        bool IsVerified { get; set; }
        bool IsCeObject { get; set; }
        bool IsDuplicated { get; set; }

        #endregion

        #region -------------------- methods --------------------
        /// <summary>
        /// Chooses the field by its name as a string, so a misspelled name is not caught when the
        /// code is compiled.
        /// </summary>
        void ChangePropertyValue(string propertyName, string propertyValue);
        #endregion
    }
}
