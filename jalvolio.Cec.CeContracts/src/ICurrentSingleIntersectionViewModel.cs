/*
 * View model for one grid cell. It keeps current and old ISingleIntersection instances, the cell's
 * column and row indexes, a read-only flag and a CeState.
 */
using System;
using System.ComponentModel;

namespace jalvolio.Cec.CeContracts
{ 
    public interface ICurrentSingleIntersectionViewModel: ICloneable
    {
        #region --------------- properties ---------------

        string Id { get; set; }
        string IntersectionValue { get; set; }
        string IntersectionContent { get; set; }
        /// <summary>
        /// CauseNameRef, EffectNameRef and CeState have only getters, so callers cannot set them
        /// through this interface. The underlying ISingleIntersection does allow the name
        /// references to be set.
        /// </summary>
        string CauseNameRef { get; }
        string Description { get; set; }
        string EffectNameRef { get; }
        int Vieworder { get; set; }

        CEObjectState CeState { get; }

        int CurrentColIdx { get; set; }
        int CurrentRowIdx { get; set; }
        ISingleIntersection CurrentSingleIntersection { get; set; }
        ISingleIntersection OldSingleIntersection { get; set; }
        bool IsReadOnlyMode { get; set; }

        #endregion
    }
}
