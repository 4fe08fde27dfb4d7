/*
 * Common contract for a cause or an effect. It holds identity and text fields, state flags,
 * function and timing settings, a list of IVariable items and a view position, and it can be
 * cloned.
 */
using System;
using System.Collections.Generic;

namespace jalvolio.Cec.CeContracts
{
    public interface ICEObject:ICloneable
    {
        #region -------------------- properties --------------------

		bool IsDuplicated { get; set; }
		string CRC { get; set; }
		string Description { get; set; }
		string Function { get; set; }
		string Id { get; set; }
		bool IsChanged { get; set; }
		bool IsNew { get; set; }
		bool IsVerified { get; set; }
		string Name { get; set; }
        /// <summary>
        /// TagCount can only be read through this interface, unlike CountValues below, which
        /// callers can set.
        /// </summary>
        int TagCount { get; }
        string TimeFunction { get; set; }
		string Timing { get; set; }
		string SynchroTimeFunctionTime { get; set; }		
		string SynchroFunctionTime { get; set; }		
		string ToString();
		List<IVariable> Varlist { get; set; }
		int Vieworder { get; set; }
		string XooM { get; set; }
        int CountValues { get; set; }
        #endregion
    }
}
