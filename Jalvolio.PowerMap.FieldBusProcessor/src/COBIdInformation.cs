/*
 * Bundles a COB-ID with its object index, the data info element it came from and an optional
 * parameter name; only CobID and ParameterName can change after construction.
 */
using System;

namespace Jalvolio.PowerMap.FieldBusProcessor
{
	public class COBIdInformation
	{
		#region Constructors

		public COBIdInformation(string cobID, string index, IFieldBusDataInfo dataInfoElement)
		{
			this.cobID = cobID;
			this.index = index;
			this.dataInfoElement = dataInfoElement;
		} 

		#endregion
		
		
		#region Properties

		public string CobID 
		{ 
			get { return this.cobID; }
			set { cobID = value; }
		}

		public string Index 
		{ 
			get { return this.index; }
		}
		
		public IFieldBusDataInfo DataInfoElement
		{
			get { return this.dataInfoElement; }
		}
		
		/// <summary>
		/// Not set by the constructor, so it stays the empty string until assigned.
		/// </summary>
		public string ParameterName
		{
			get { return this.parameterName; }
			set { this.parameterName = value; }
		}
		#endregion
		
		#region member
		
		IFieldBusDataInfo dataInfoElement;
		
		string cobID = "";
		string index = "";
		string parameterName = "";
		#endregion
	}
}
