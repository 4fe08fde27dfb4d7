using System;
using Opc;
using Opc.Da;


namespace jalvolio.Opc.OpcWatch
{
	/// <summary>
	/// Arguments to the event <see cref="OpcDataSource.DataChanged"/>.
	/// </summary>
	public class DataChangedEventArgs: EventArgs
	{
		/// <summary>
		/// One result from a subscription callback, together with the variable it belongs to.
		/// </summary>
		private ItemValueResult item;
		private OpcVariable variable;

		internal DataChangedEventArgs(ItemValueResult item, OpcVariable variable)
		{
			this.item = item;
			this.variable = variable;
		}

		/// <summary>
		/// Read only access to the new value of the item.
		/// </summary>
		public object NewValue
		{
			get
			{
				return item.Value;
			}
		}

		/// <summary>
		/// Read only access to the id of the item.
		/// </summary>
		public string Id
		{
			get
			{
				return item.ItemName;
			}
		}

		/// <summary>
		/// Read only access to the new quality value of the item.
		/// </summary>
		public string Quality
		{
			get
			{
				// The text form is whatever the library's quality type produces.
				return item.Quality.ToString();
			}
		}


		/// <summary>
		/// Read only access to the new timestamp of the item.
		/// </summary>
		public DateTime Timestamp
		{
			get
			{
				return item.Timestamp;
			}
		}


		/// <summary>
		/// Read only access to the new data type of the item.
		/// </summary>
		public string Datatype
		{
			get
			{
				// On first use, OpcVariable.Datatype queries the item properties from the server.
				// Later calls use the cached result.
				return variable.Datatype.ToString();
			}
		}

		internal OpcVariable Variable
		{
			get
			{
				return variable;
			}
		}
	}
}
