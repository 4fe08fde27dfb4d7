/*
 * Contract for one variable of a cause or effect: name, type, value, ActCondition, Limit,
 * Hysterese and PID strings, Forced, Bypassed and Enabled flags, and a mapping id. Limit and
 * Hysterese are strings, so any numeric parsing happens elsewhere.
 */
using System;

namespace jalvolio.Cec.CeContracts
{
    public interface IVariable:ICloneable
    {
        #region -------------------- properties --------------------

        bool IsReferenced { get; set; }
        string ActCondition { get; set; }
        bool Bypassed { get; set; }
        /// <summary>
        /// Has the variable's own interface type, so a variable can refer to another IVariable.
        /// </summary>
        IVariable CurrentVariable { get; set; }
        string Datatype { get; set; }

		bool Enabled { get; set; }
        
        bool Forced { get; set; }
        string Hysterese { get; set; }
        string Id { get; set; }
        /// <summary>
        /// The only get-only flag here; IsReferenced and the other flags have setters.
        /// </summary>
        bool IsValid { get; }
        string Limit { get; set; }
        string MappingId { get; set; }
        string PID { get; set; }
        string VariableName { get; set; }
        string VarType { get; set; }
        string VarValue { get; set; }
        
        
        
		#endregion
    }
}
