/*
 * View model for one row of the intersection grid. It wraps an IRowIntersection and carries the
 * cause id, the row's view order and an edit flag.
 */
using System;
using System.Collections.Generic;

namespace jalvolio.Cec.CeContracts
{
    public interface ICurrentRowIntersectionViewModel:ICloneable
    {
        #region --------------- methods ---------------

        object GetEmpty();

        #endregion

        #region --------------- properties ---------------

        IRowIntersection CurrentRowIntersection { get; set; }
        /// <summary>
        /// This is a plain List rather than an observable collection, so adding or removing cells
        /// raises no change notification for bindings.
        /// </summary>
        List<ICurrentSingleIntersectionViewModel> CurrentSingleIntersectionVMList { get; set; }
        string Id { get; set; }
        string IdCause { get; set; }
        bool IsEdited { get; set; }
        int Vieworder { get; set; }
        #endregion
    }
}
