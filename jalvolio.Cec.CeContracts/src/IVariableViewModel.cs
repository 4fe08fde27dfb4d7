/*
 * View model over one variable. It holds current and old IVariable instances, a list of
 * IIecVariable objects, a read-only flag, and bindable copies of most variable fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace jalvolio.Cec.CeContracts
{
    public interface IVariableViewModel:ICloneable
    {
        #region -------------------- properties --------------------

        IVariable CurrentVariable { get; set; }
        IVariable OldVariable { get; set; }
        bool IsReadOnlyMode { get; set; }
        List<IIecVariable> IecVariables { get; set; }

        string Id { get; set;  }
        string VariableName { get; set;  }
        string Datatype { get; set;  }
        string ActCondition { get; set; }
        /// <summary>
        /// ActConditionView has only a getter, unlike ActCondition above, so it cannot be set
        /// through this interface.
        /// </summary>
        string ActConditionView { get; }
        string Limit { get; set;  }
        string Hysterese { get; set; }
        string PID { get; set; }
        bool Enabled { get; set; }
        /// <summary>
        /// IsValid can only be read, as on the underlying IVariable.
        /// </summary>
        bool IsValid { get; }
        #endregion
    }
}
