using System.Collections.Generic;
using System.Linq;

namespace jalvolio.Cec.CeContracts
{
    /// <summary>
    /// Central store of chart data; readers, writers, undo and view models all go through it.
    /// </summary>
    public interface IRepository
    {

        #region -------------------- chart operations --------------------

        //! activate if changes
        void ChangeSomething();

        //! check if all objects are verified
        void CheckIfAllVerified();

        //! check the CRC of all objects
        void CheckAllCRC();

        /// <summary>
        /// Returns false when set-up fails; other calls rely on it.
        /// </summary>
        bool InitializeRepository();
        bool NewCecChart();
        /// <summary>
        /// Loads all chart parts through the given reader; false on failure.
        /// </summary>
        bool OpenCeChart(ICeReader cereader);
        /// <summary>
        /// Writes all chart parts through the given writer; false on failure.
        /// </summary>
        bool SaveCeChart(ICeWriter cewriter);
        void ClearAll();

        #endregion

        #region -------------------- properties --------------------

        bool IsChanged { get; }
        bool IsAllVerified { get; }
        /// <summary>
        /// When true, groups filter what GetIntersections returns.
        /// </summary>
        bool IsFilter { get; set; }
		int GroupCount { get; set; }
        IAllConfigEntries AllMatrixConfigEntries { get; set; }

        #endregion

        #region -------------------- get data --------------------

        List<ICEObject> GetCauses();
        List<ICEObject> GetEffects();
        List<string> GetMValues();
        /// <summary>
        /// Every row regardless of the current filter.
        /// </summary>
        List<IRowIntersection> GetUnfilteredIntersections();
        List<IRowIntersection> GetIntersections();
        List<IIecVariable> GetIecVariables();
        List<IGroup> GetGroups();
        ICEInformation GetCEInformation();
        IGuiViewOptions GetGuiViewOptions();

        #endregion
        
        #region -------------------- add stuff ----------------
        
        void AddNewCause();        
        void AddNewEffect();

		/// <summary>
		/// Supplies new ids so new items do not clash with existing ones.
		/// </summary>
		string GetNewGroupId();
        string GetNewIecVarId();

        IIecVariable AddNewIecVariable();
        /// <summary>
        /// Creates a variable from all fields at once together with one reference tag.
        /// </summary>
        IIecVariable AddNewIecVariable(string cecName, string iecName, 
            string dataType, bool isboolean,
            string sourceType, string sourceName, string sourceId, string ceobjectId,
            string fetchIecName, string opcPathName,
            string scope, string description, string pid);
        /// <summary>
        /// Sets a field of the given variable chosen by name.
        /// </summary>
        void SetValueOfIecVariable(IIecVariable elem, string strElementName, string strElementNewValue);
        void SaveIecVariable(IIecVariable currentIecVariable);
        /// <summary>
        /// Returns false when the variable was not removed.
        /// </summary>
        bool DeleteIecVariable(IIecVariable currIecVariable);

        #endregion
        
        #region -------------------- delete --------------------

        /// <summary>
        /// Objects are found by display order, not by id.
        /// </summary>
        void DeleteCause(int vieworder);
        void DeleteEffect(int vieworder);

        #endregion
        
        #region -------------------- insert ---------------------

        /// <summary>
        /// isCopy marks pasted data, which may need fresh ids.
        /// </summary>
        void InsertCause(ICEObject currCause, IRowIntersection currRowIs, bool isCopy);
        /// <summary>
        /// Takes the effect's column of intersections along with it.
        /// </summary>
        void InsertEffect(ICEObject currentEffect, List<ISingleIntersection> effIntersecs, bool isNew, bool isCopy);
        /// <summary>
        /// Position is a display order index.
        /// </summary>
        void InsertNewCause(int position);
        void InsertNewEffect(int position);

        #endregion

        #region -------------------- save/unverify --------------------

        #region --------------- cause ---------------
        /// <summary>
        /// Saves without an undo flag; the overload below passes isUndoRedo.
        /// </summary>
        void SaveCause(ICEObject currentCause);
		/// <summary>
		/// Saves the cause.
		/// </summary>
		/// <param name="currentCause">The current cause.</param>
		/// <param name="isUndoRedo">if set to <c>true</c> [is undo redo].</param>
        void SaveCause(ICEObject currentCause, bool isUndoRedo);
		
		/// <summary>
		/// isCause picks which list of the group receives the reference.
		/// </summary>
		void AddCeObjectToGroup(IGroup currentgroup, ICEObject currentobject, bool isCause);
        #endregion

        #region --------------- Gui View Options ---------------
        void SaveGuiViewOptions(IGuiViewOptions guioptions);
        #endregion

        #region --------------- CE Information---------------
        void SaveCEInformation(ICEInformation ceinfo);
		/// <summary>
		/// Saves the CE information.
		/// </summary>
		/// <param name="ceinfo">The ceinfo.</param>
		/// <param name="isUndoRedo">if set to <c>true</c> [is undo redo].</param>
        void SaveCEInformation(ICEInformation ceinfo, bool isUndoRedo);
        #endregion

        #region --------------- Effect ---------------
        void SaveEffect(ICEObject currentEffect);
		/// <summary>
		/// Saves the effect.
		/// </summary>
		/// <param name="currentEffect">The current effect.</param>
		/// <param name="isUndoRedo">if set to <c>true</c> [is undo redo].</param>
        void SaveEffect(ICEObject currentEffect, bool isUndoRedo);
        #endregion

        #region --------------- Intersection ---------------
        void SaveIntersection(ISingleIntersection currentIntersection);
		/// <summary>
		/// Saves the intersection.
		/// </summary>
		/// <param name="currentIntersection">The current intersection.</param>
		/// <param name="isUndoRedo">if set to <c>true</c> [is undo redo].</param>
        void SaveIntersection(ISingleIntersection currentIntersection, bool isUndoRedo);
        #endregion
        
        #region --------------- verify/unverify ---------------
        /// <summary>
        /// Verification returns whether the object passed; failed objects stay unverified.
        /// </summary>
        bool VerifyCause(ICEObject currcause);
        bool VerifyEffect(ICEObject curreffect);
        bool VerifyIntersection(ISingleIntersection currentIntersection);
        bool VerifyCEInfo();
		
        //! All unverify-functions without return since they only could be called on valid data, always valid data on verification-action
        void UnVerifyCause(ICEObject currcause);
        void UnVerifyEffect(ICEObject curreffect);
        void UnVerifyIntersection(ISingleIntersection currentIntersection);
        void UnVerifyCEInfo();
        #endregion
        
        #region --------------- groups ---------------
		
        /// <summary>
        /// Saves the groups.
        /// </summary>
        /// <param name="groups">The groups.</param>
        /// <returns></returns>
        bool SaveGroups(List<IGroup> groups);
        //! remving the cause from all groups, return the modified groups
        List<IGroup> DeleteCauseInGroups(string causeId);
        //! removing the effect in all groups, return the modified groups
        List<IGroup> DeleteEffectInGroups(string effectId);
        #endregion

        #endregion

        #region -------------------- methods --------------------

        /// <summary>
        /// Looks up a display name by id.
        /// </summary>
        string GetCauseName(string id);
        string GetEffectName(string id);

        int GetCountCauses();
        int GetCountEffects();
        /// <summary>
        /// Loads matrix configuration from an external source into the repository.
        /// </summary>
        void GetExternalCEConfig();

        #endregion

    }
}
