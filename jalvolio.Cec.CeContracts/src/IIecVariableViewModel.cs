/*
 * View model over one variable. It holds current and old IIecVariable instances, edit and
 * read-only flags, and a subset of the variable's fields, including its reference list, for
 * binding.
 */
using System;
using System.Collections.Generic;

namespace jalvolio.Cec.CeContracts
{
    public interface IIecVariableViewModel:ICloneable
    {
        #region --------------- properties ---------------

        IIecVariable CurrentIecVariable { get; set; }
        IIecVariable OldIecVariable { get; set; }
        bool IsReadOnlyMode { get; set; }
        bool IsEdited { get; set; }
        string CecName { get; set; }
        string IecName { get; set; }
        string DataType { get; set; }        
        string FetchIecName { get; set; }
        string OpcPathName { get; set; }
        List<IRefTag> RefList { get; set; }
        #endregion
    }
}
