using System;
using Opc.Da;

namespace jalvolio.Lanmerex.OpcClient
{
	/// <summary>
	/// Provides data for the DataChangedDelegate.
	/// </summary>
	public class DataChangedEventArgs : EventArgs
	{
		#region Constructors
		/// <summary>
		/// Constructs a new instance with the <see cref="ItemValueResult">value</see> 
		/// provided and the given <see cref="OpcVariable">variable</see>. The latter 
		/// is a high-level wrapper for OPC&nbsp;DA; hence it is usually a wrapper for 
		/// the <b>variable</b> provided in the <see cref="ItemValueResult">value</see>.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="variable"></param>
		internal DataChangedEventArgs(ItemValueResult item, OpcVariable variable)
		{
			// The variable may be null when the item name reported by the server has no entry in
			// the wrapper's lookup table. Datatype needs a non-null variable.
			this.item = item;
			this.variable = variable;
		}
		#endregion

		#region Variables
		private ItemValueResult item;
		private OpcVariable variable;
		#endregion

		#region Accessor
		public Object NewValue
		{
			get
			{
				return item.Value;
			}
		}

		public string Id
		{
			get
			{
				return item.ItemName;
			}
		}

		public string Quality
		{
			get
			{
				return item.Quality.ToString();
			}
		}

		public DateTime Timestamp
		{
			get
			{
				return item.Timestamp;
			}
		}

		/// <summary>
		/// On first access this asks the server for the item's properties, and the result is cached
		/// in the variable. It can return a number rather than a name for array types.
		/// </summary>
		public string Datatype
		{
			get
			{
				return variable.Datatype.ToString();
			}
		}
		#endregion

		#region Getter/Setter
		/// <summary>
		/// Returns the <see cref="OpcVariable"/> instance provided in the constructor.
		/// </summary>
		internal OpcVariable Variable
		{
			get
			{
				return variable;
			}
		}
		#endregion
	}
}
