/*
 * One row of the intersection matrix. IdCause and CauseNameRef tie it to a cause, and
 * CurrentIntersectionList holds the row's single intersections together with a view order and CRC.
 */
using System;
using System.Collections.Generic;

namespace jalvolio.Cec.CeContracts
{
    public interface IRowIntersection:ICloneable
    {
        #region -------------------- properties --------------------

        string CRC { get; set; }
		string Id { get; set; }
		string IdCause { get; set; }
		string CauseNameRef { get; set; }
		int Vieworder { get; set; }
		List<ISingleIntersection> CurrentIntersectionList { get; set; }
		
		#endregion

		#region -------------------- methods --------------------

        /// <summary>
        /// Returns object, so callers must cast the result.
        /// </summary>
        object GetEmpty();

		#endregion
    }
}
