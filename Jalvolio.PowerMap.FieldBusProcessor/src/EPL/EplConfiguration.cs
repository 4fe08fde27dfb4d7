using System;
using System.Collections;
using Jalvolio.PowerMap.Device;



namespace Jalvolio.PowerMap.FieldBusProcessor.EPL
{
	public delegate void networkVariable_delegate(string strIndex);

	/// <summary>
	/// Every member except GetName and IsValidEDS forwards to the EplDeviceData made in
	/// LoadConfiguration, so LoadConfiguration must run first or those calls throw
	/// NullReferenceException.
	/// </summary>
	public class EplConfiguration : IEplConfiguration
	{
		#region Constructor

		public EplConfiguration()
		{
		}

		#endregion


		#region Events

		public event networkVariable_delegate createNetworkVaraiable_event;

		#endregion


		#region Property

		public int DeviceNodeID
		{
			set
			{
				// The modified flag accumulates: a call that changes nothing leaves earlier
				// unsaved edits marked. Every change method of this class does the same; only
				// SaveConfiguration clears it.
				bIsModified |= deviceSerialize.SetNodeID(value);
			}
		}

		#endregion


		#region Methods

		public void LoadConfiguration(string filename)
		{
			// Each load replaces the device data object; nothing loaded earlier is kept.
			this.deviceSerialize = new Jalvolio.PowerMap.Device.EplDeviceData();
			this.deviceSerialize.LoadConfiguration(filename);			
		}
	
		public void SaveConfiguration()
		{
			this.deviceSerialize.SaveConfiguration();
			// Cleared only after the save call returns, so an exception while saving leaves the
			// flag set.
			this.bIsModified = false;
		}

        public bool ExistIndex(string index)
        {
            return this.deviceSerialize.ExistIndex(index);
        }

		/// <summary>
		/// Check, if the loaded Epsg302-3.eds could be loaded successful.
		/// </summary>
		/// <returns>True, if the Epsg302-3.eds could be loaded successful, otherwise false.</returns>
		public bool IsValidEDS()
		{
			// Always true here, so the check in EplFieldBus.AnalyseEplConfigFile never rejects an
			// EPL file.
			return true;
		}

		public bool IsIECRelevant()
		{
			return this.deviceSerialize.IsIECRelevant();
		}

		/// <summary>
		/// Gets the modified status the configuration.
		/// </summary>
		/// <returns>True, if the configuration is modified, otherwise false.</returns>
		public bool IsModified()
		{
			return this.bIsModified;
		}

		/// <summary>
		/// Gets the count of all indices in the opened configuration file.
		/// </summary>
		/// <returns>The count of all indices.</returns>
		public int GetIndexCount()
		{				
			return this.deviceSerialize.GetIndexCount();
		}

		/// <summary>
		/// Gets the value of the index specified by the given internal id.
		/// </summary>
		/// <param name="internIdx">The internal id</param>
		/// <returns>The requested index.</returns>
		public string GetIndexValue(int internIdx)
		{
			return this.deviceSerialize.GetIndex(internIdx);			
		}

		/// <summary>
		/// Gets the count of sub objects specified by the index.
		/// </summary>
		/// <param name="index">The object index.</param>
		/// <returns>The count of sub objects.</returns>
		public int GetSubObjectCount(int index)
		{			
			return this.deviceSerialize.GetSubIndexCount(index);
		}

		/// <summary>
		/// Gets the count of sub objects specified by the index.
		/// </summary>
		/// <param name="index">The object index.</param>
		/// <returns>The count of sub objects.</returns>
		public int GetSubObjectCount(string index)
		{			
			return this.deviceSerialize.GetSubObjectCountByIndex(index);
		}

        /// <summary>
        /// Gets the sub index specified by the indexValue and sub index. 
        /// If a sub index isn't found, NULL will be returned.
        /// </summary>
        /// <param name="indexValue">The index.</param>
        /// <param name="subIdx">The sub index.</param>
        public string GetSubIndexValue(string indexValue, int subIdx)
        {			
			return this.deviceSerialize.GetSubIndex(indexValue, subIdx);
        }

        /// <summary>
        /// Gets the value of subI object attribute.
        /// </summary>
        /// <param name="objIndex">The hex index</param>
        /// <param name="subIndex">The sub index</param>
        /// <param name="attributeName">The name of the attribute</param>
        /// <returns>The value of the attribute.</returns>
        public string GetSubObjectAttributeValue(string objIndex, string subIndex, string attributeName)
        {
			return this.deviceSerialize.GetSubObjectAttributeValue(objIndex, subIndex, attributeName);
        }

		/// <summary>
		/// Gets the count of the given attribute.
		/// </summary>
		/// <param name="index">The index to the attributes.</param>
		/// <param name="isSubIndex">Flag, if the index is a sub index.</param>
		/// <returns>The count of the attributes of this index.</returns>
		public int GetAttribCount(string index, bool isSubIndex)
		{	
			return this.deviceSerialize.GetAttributeCount(index, isSubIndex);
		}

		public string[] GetAttribute(string index, int countNumber, bool isSubIndex)
		{
			return this.deviceSerialize.GetAttribute(index, countNumber, isSubIndex);
		}
		
		/// <summary>
		/// Gets the actual value, the denotation, the actual default value and the range values of a parameter specified by the unique id.
		/// </summary>
		/// <param name="uniqueID">The unique id.</param>
		/// <returns>An string array with the actual value/denotation, the actual default value and the range values.</returns>
		public string[] GetParameterActualValue(string uniqueID)
		{
			return this.deviceSerialize.GetParameterActualValue(uniqueID);
		}
		
		/// <summary>
		/// Gets the denotations of a parameter.
		/// </summary>
		/// <param name="strUniqueID">The unique id.</param>
		/// <returns>An string array with the denotation files.</returns>
		public string[] GetParameterDenotation(string strUniqueID)
		{
			return this.deviceSerialize.GetParameterDenotation(strUniqueID);
		}

		public string[] GetParameterDefaultValue(string strUniqueID)
		{
			return this.deviceSerialize.GetParameterDefaultValue(strUniqueID);
		}

		public string[] GetParameterRangeValues(string strUniqueID)
		{
			return this.deviceSerialize.GetParameterRangeValues(strUniqueID);		
		}

		/// <summary>
		/// Gets the count of the file attributes.
		/// </summary>
		/// <returns>The count of the file attributes.</returns>
		public int GetFileAttributeCount()
		{
			return this.deviceSerialize.GetFileAttributeCount();
		}

		/// <summary>
		/// Gets the name of the file attribute specified by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The name of the file attribut.</returns>
		public string GetFileAttributeName(int index)
		{
			return this.deviceSerialize.GetFileAttributeName(index);			
		}

		/// <summary>
		/// Gets the value of the file attribute specified by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The actual value of the file attributut.</returns>
		public string GetFileAttributeValue(int index)
		{
			return this.deviceSerialize.GetFileAttributeValue(index);			
		}

 		/// <summary>
		/// Gets the count of the general features.
		/// </summary>
		/// <returns>The count of the general features.</returns>
		public int GetGeneralFeaturesCount()
		{
			return this.deviceSerialize.GetGeneralFeaturesCount();
		}

		/// <summary>
		/// Gets the name of the general feature specified by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The name general feature.</returns>
		public string GetGeneralFeatureName(int index)
		{
			return this.deviceSerialize.GetGeneralFeaturesName(index);			
		}

		/// <summary>
		/// Gets the value of the general feature specified by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The actual value general feature.</returns>
		public string GetGeneralFeatureValue(int index)
		{
			return this.deviceSerialize.GetGeneralFeaturesValue(index);			
		}

        /// <summary>
        /// Gets the name of the configuration.
        /// </summary>
        /// <returns>The name of the configuration.</returns>
        public string GetName()
        {
            // Fixed text; it does not depend on the loaded file.
            return "DLL Test";
        }

		/// <summary>
		/// Gets the description to the PDO specified by unique id.
		/// </summary>
		/// <param name="sUniqueID">The unique id of the PDO configuration</param>
		/// <returns>The description to the PDOs</returns>
		public string GetDescription(string sUniqueID)
		{
			return this.deviceSerialize.GetDescription(sUniqueID);
		}

        /// <summary>
        /// Gets count of network variables.
        /// </summary>
        public int GetNetworkVarCount()
        {
			return this.deviceSerialize.GetNetworkVarCount();
        }

        /// <summary>
        /// Gets the list of network variables from the connected PDO.
        /// </summary>
        public ArrayList GetNetworkVars()
        {
			return this.deviceSerialize.GetNetworkVars();
        }

        /// <summary>
        /// Gets the list of main indices without sub 0.
        /// </summary>
        /// <param name="mainIndexHex">The main index</param>
        public ArrayList GetSubObjectIndecesWithoutSub0(string mainIndexHex)
        {
			return this.deviceSerialize.GetSubObjectIndecesWithoutSub0(mainIndexHex);
        }

		public string GetAttributeValue(string index, string xmlAttrName)
		{
			return this.deviceSerialize.GetAttributeValue(index, xmlAttrName);
		}
		
		/// <summary>
		/// Gets all indices for the TxPDO MappingObject.
		/// </summary>
		/// <returns>All TxPDO MappingObject indices.</returns>
		public ArrayList GetTxPDOMappingObjectIndices()
		{
			return this.deviceSerialize.GetTxPDOMappingObjectIndices();
		}

		/// <summary>
		/// Gets all indices for the TxPDO CommunicationObject.
		/// </summary>
		/// <returns>All TxPDO CommunicationObject indices.</returns>
		public ArrayList GetTxPDOCommunicationObjectIndices()
		{
			return this.deviceSerialize.GetTxPDOCommunicationObjectIndices();
		}
		
	
		/// <summary>
		/// Gets all indices for the RxPDO MappingObject.
		/// </summary>
		/// <returns>All RxPDO MappingObject indices.</returns>
		public ArrayList GetRxPDOMappingObjectIndices()
		{
			return this.deviceSerialize.GetRxPDOMappingObjectIndices();
		}
		
		/// <summary>
		/// Gets all indices for the RxPDO CommunicationObject.
		/// </summary>
		/// <returns>All RxPDO CommunicationObject indices.</returns>
		public ArrayList GetRxPDOCommunicationObjectIndices()
		{
			return this.deviceSerialize.GetRxPDOCommunicationObjectIndices();
		}

		/// <summary>
		/// Append a CANopen object. 
		/// If the added index is the synchronisation cob-id, new nodes will be created in the configuration file.
		/// </summary>
		/// <param name="values">A string array with index and his possible attributes.</param>
		public void AppendObject(string[] values)
		{
			this.bIsModified |= this.deviceSerialize.AppendCANopenObject(values);
		}

		/// <summary>
		/// Removes the CANOpen object specified by index.
		/// </summary>
		/// <param name="strIndex">The hex-index to remove the CANOpen object.</param>
		public void RemoveObject(string strIndex)
		{
			this.bIsModified |= this.deviceSerialize.RemoveObject(strIndex);
		}

        /// <summary>
        /// Removes the CANOpen sub object specified by index.
        /// </summary>
        /// <param name="objIndex">The hex-object index of the CANOpen object.</param>
        /// <param name="subIndex">The hex-sub index to remove the CANOpen sub object.</param>
        public void RemoveSubObject(string objIndex, string subIndex)
        {
			this.bIsModified |= this.deviceSerialize.RemoveSubObject(objIndex, subIndex);
        }
		
		/// <summary>
		/// Append a CANopen sub object select by a index.
		/// </summary>
		/// <param name="strValues">A string array with main index,sub index and possible attributes.</param>
		/// <returns>True, if a new node was created, otherwise false.</returns>
		public bool AppendSubObject(string[] strValues)
		{						
            // The network variable event is raised only for an appended sub object; a plain
            // AppendObject raises none.
            bool returnValue = this.deviceSerialize.AppendCANopenSubObject(strValues);

			if(returnValue)
			{
				if(this.createNetworkVaraiable_event != null)
				{
					// Only indices whose first hex digit is A lead to a network variable; the name
					// has the form index + "sub" + subindex. An empty strValues[0] makes Substring
					// throw.
					string strReferenzIndex = strValues[0].Substring(0,1).ToLower();
					if(strReferenzIndex.CompareTo("a") == 0)
					{
						// Unlike the CANopen version, this does not check IsIECRelevant before
						// raising the event.
						this.createNetworkVaraiable_event(strValues[0] + "sub" + strValues[1]);
					}
				}
			}
			this.bIsModified |= returnValue;
            return returnValue;		
		}

		public void EditObject(string index, string subIndex, string newName, string newValue)
		{
			this.bIsModified |= this.deviceSerialize.EditCANOpenObject(index, subIndex, newName, newValue);
		}

        /// <summary>
        /// Sets the description of the specified parameter.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="subIndex">The sub index.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="description">The description to set.</param>
		public void SetDescription(string index, string subIndex, string parameter, string description)
		{		
			this.bIsModified |= this.deviceSerialize.SetDescription(index, subIndex, parameter, description);
		}

		/// <summary>
		/// Sets the node id, the node name, the network number and the network name of the configuration file.
		/// The network will be a manager or not.
		/// </summary>
		/// <param name="nodeID">The node id of the device</param>
		/// <param name="nodeName">The node name</param>
		/// <param name="networkNumber">The network number</param>
		/// <param name="sNetworkName">The name of the network</param>
		/// <param name="isManager">Flag, if the device is a managing node or not</param>
		public void SetDeviceCommisioning(int nodeID, string nodeName, int networkNumber, string sNetworkName, bool isManager)
		{
			this.bIsModified |= this.deviceSerialize.SetDeviceCommisioning(nodeID, nodeName, networkNumber, sNetworkName, isManager);
		}

		public void SetNodeName(string sNodeName)
		{
			this.bIsModified |= this.deviceSerialize.SetNodeName(sNodeName);
		}
	
		#endregion


		#region Member

		/// <summary>
		/// A serialisation object to serialise an epsg203-3.eds file.
		/// </summary>
		private EplDeviceData deviceSerialize;

		private bool bIsModified;
		#endregion
	}
}
