/*
 * One cell of the matrix. It links a cause and an effect by id and by name reference, and holds a
 * value, its view form, a description, a view order and state flags.
 */
using System;

namespace jalvolio.Cec.CeContracts
{
    public interface ISingleIntersection: ICloneable
    {
        #region -------------------- properties --------------------

        string CRC { get; set; }
		string Id { get; set; }
		string IdCause { get; set; }
		string CauseNameRef { get; set; }
        string IdEffect { get; set; }
        string EffectNameRef { get; set; }
        string IntersectionValue { get; set; }
        string IntersectionValueView { get; set; }
		string Description { get; set; }
        int ViewOrder { get; set; }
        bool IsChanged { get; set; }
        bool IsNew { get; set; }
        /// <summary>
        /// IsValid has only a getter, while IsChanged, IsNew and IsVerified can be set by callers.
        /// </summary>
        bool IsValid { get; }
        bool IsVerified { get; set; }
		
        #endregion

        #region -------------------- methods --------------------

		/// <summary>
		/// Converts to string.
		/// </summary>
		/// <returns></returns>
		string ToString();

		/// <summary>
		/// Returns object rather than ISingleIntersection, so callers must cast it.
		/// </summary>
		object GetEmpty();
		
		#endregion
    }
}
