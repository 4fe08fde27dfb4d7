/*
 * View model contract for one cause or effect. CurrentCEObject and OldCEObject hold two ICEObject
 * instances, and the flat properties mirror a subset of the ICEObject fields for binding.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace jalvolio.Cec.CeContracts
{
    public interface ICEObjectViewModel:ICloneable
    {
		#region -------------------- properties --------------------

        ICEObject CurrentCEObject { get; set; }
		ICEObject OldCEObject { get; set; }

		string Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
		string Function { get; set; }
		string TimeFunction { get; set; }
		string Timing { get; set; }
		int Vieworder { get; set; }
		string XooM { get; set; }
		bool IsChanged { get; set; }
		bool IsNew { get; set; }
		bool IsVerified { get; set; }

        bool IsReadOnlyMode { get; set; }

        /// <summary>
        /// Wraps the variables as IVariableViewModel items in an observable collection, so the UI
        /// sees each added or removed item.
        /// </summary>
        ObservableCollection<IVariableViewModel> VarVmList { get; set; }

		#endregion
    }
}
