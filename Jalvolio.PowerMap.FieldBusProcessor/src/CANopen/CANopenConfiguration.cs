using System;
using System.Collections;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Diagnostics;
using Jalvolio.PowerMap.Device;


namespace Jalvolio.PowerMap.FieldBusProcessor.CANopen
{
	public delegate void networkVariable_delegate(string strIndex);
	public delegate void tPDOObject_delegate(string strIndex, bool isRx);



	/// <summary>
	/// Events are raised only when the device data reports a change; the modified flag is combined
	/// with OR, so it stays set until SaveConfiguration.
	/// </summary>
	public class CANopenConfiguration : ICANopenConfiguration
	{
		#region Constructor

		public CANopenConfiguration()
		{
		}

		#endregion


		#region Events

		public event networkVariable_delegate createNetworkVariable_event;

		public event networkVariable_delegate removeNetworkVariable_event;

		public event networkVariable_delegate updateNetworkVariable_event;

		public event tPDOObject_delegate addMapPD0Object_event;

		public event tPDOObject_delegate removeMapPDoObject_event;

		public event tPDOObject_delegate removePDOObject_event;

		public event Jalvolio.PowerMap.Device.changeCobId_delegate changeCobIDValue_event;

		public event UpdateView_delegate updateView_event;

		#endregion


		#region Methods

		public void LoadConfiguration(string filename)
		{
			if((Object)this.deviceSerialize != null)
			{
				this.deviceSerialize = null;
			}
			// A new device data object is created on every load, and only it gets the COB-ID
			// handler; the old object is no longer referenced here.
			this.deviceSerialize = new Jalvolio.PowerMap.Device.CANopenDeviceData();
			this.deviceSerialize.changeCobIDValue_event += new Jalvolio.PowerMap.Device.CANopenDeviceData.changeCobId_delegate(this.OnChangeCobIdValue);
			this.deviceSerialize.LoadConfiguration(filename);
		}

		public void SaveConfiguration()
		{
			this.deviceSerialize.SaveConfiguration();
			this.bIsModified = false;
			// Logs the flag after saving, which is always False at this point.
			Trace.WriteLine("SaveConfiguration: Modefied = " + this.bIsModified.ToString());
		}

		public void SyncDeviceDataWithDcfFile()
		{
			this.deviceSerialize.SyncDeviceDataWithDcfFile();
		}

        public bool ExistIndex(string index)
        {
            return this.deviceSerialize.ExistIndex(index);
        }

		public bool IsIECRelevant()
		{
			return this.deviceSerialize.IsIECRelevant();
		}
		
		/// <summary>
		/// Check, if the loaded Epsg302-3.eds could be loaded successful.
		/// </summary>
		/// <returns>True, if the Epsg302-3.eds could be loaded successful, otherwise false.</returns>
		public bool IsValidEDS()
		{			
			return this.deviceSerialize.IsValidEDS();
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
		/// Check, if exist dynamic channels starting with the specified index.
		/// </summary>
		/// <param name="startIndex">The start index of the dynamic channel.</param>
		/// <returns>True, if the dynamic channels are existing.</returns>
		public bool ExistDynamicChannel(string startIndex)
		{
			return this.deviceSerialize.ExistDynamicChannel(startIndex);
		}

		/// <summary>
		/// Gets all indices of the dynamic channels sorted.
		/// </summary>
		/// <returns>All indices of the dynamic channels sorted.</returns>
		public ArrayList GetSortedDynamicChannelIndices()
		{
			return this.deviceSerialize.GetSortedDynamicChannelIndices();
		}

		public string GetDynChannelAttributeValue(string index, string xmlAttrName)
		{
			return this.deviceSerialize.GetDynChannelAttributeValue(index, xmlAttrName);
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
        public string[] GetNetworkVars()
        {
			return this.deviceSerialize.GetNetworkVars();
        }

		public string GetAttributeValue(string index, string xmlAttrName)
		{
			return this.deviceSerialize.GetAttributeValue(index, xmlAttrName);
		}
		
		public string[] GetSubIndexList(string hexIndex)
		{
			return this.deviceSerialize.GetSubIndexList(hexIndex);
		}

		/// <summary>
		/// Gets list of TxPDOMapping indices.
		/// </summary>
		/// <returns>List of TxPDOMapping indices.</returns>
		public ArrayList GetTxPDOMappingIndexList()
		{
			return this.deviceSerialize.GetTxPDOMappingIndexList();
		}

		/// <summary>
		/// Gets a string array of TxPDOCom indices.
		/// </summary>
		/// <returns>String array of TxPDOCom.</returns>
		public string[] GetTxPDOComIndexList()
		{
			return this.deviceSerialize.GetTxPDOComIndexList();
		}

		public int GetMaxTxPDO()
		{
			return this.deviceSerialize.GetMaxTxPDO();
		}
		public int GetMaxRxPDO()
		{
			return this.deviceSerialize.GetMaxRxPDO();
		}
		
		/// <summary>
		/// Gets list of RxPDOCom indices.
		/// </summary>
		/// <returns>List of RxPDOCom indices or null.</returns>
		public ArrayList GetRxPDOComIndexList()
		{
			return this.deviceSerialize.GetRxPDOComIndexList();
		}

		/// <summary>
		/// Gets list of RxPDOMapping indices.
		/// </summary>
		/// <returns>List of RxPDOMapping indices or null.</returns>
		public ArrayList GetRxPDOMappingIndexList()
		{
			return this.deviceSerialize.GetRxPDOMappingIndexList();
		}


		/// <summary>
		/// Gives a list of supported dummy entries.
		/// </summary>
		/// <returns>The list of dummy entries.</returns>
		public string[] GetSuppDummyEntries()
		{
			return this.deviceSerialize.GetSuppDummyEntries();
		}

		public string GetDynChannelStartIndex(string mainIndex)
		{
			return this.deviceSerialize.GetDynChannelStartIndex(mainIndex);
		}

		public ArrayList GetSupportedBautrate()
		{
			return this.deviceSerialize.GetSupportedBautrate();
		}

		public string GetNodeID()
		{
			return this.deviceSerialize.GetNodeID();
		}


		public string GetOrderCode()
		{
			return this.deviceSerialize.GetOrderCode();
		}

		/// <summary>
		/// Append a CANopen object. 
		/// If the added index is the synchronisation cob-id, new nodes will be created in the configuration file.
		/// </summary>
		/// <param name="values">A string array with index and his possible attributes.</param>
		public void AppendCANopenObject(string[] values)
		{
			bool returnValue = this.deviceSerialize.AppendCANopenObject(values);

			if(returnValue)
			{
				if(this.updateView_event != null)
				{
					string idx = values[0];
					this.updateView_event(idx);
				}			
			}
			// ORed, so a call that changes nothing keeps earlier unsaved edits flagged.
			this.bIsModified = this.bIsModified || returnValue;
		}

		/// <summary>
		/// Removes the CANOpen object specified by index.
		/// </summary>
		/// <param name="strIndex">The hex-index to remove the CANOpen object.</param>
		public void RemoveObject(string strIndex)
		{
			bool returnValue = this.deviceSerialize.RemoveObject(strIndex);

			if(returnValue)
			{
				if(this.removePDOObject_event != null)
				{
					// The first two hex digits choose the PDO type: 18, 19, 1A, 1B raise the event
					// as Tx (false), 14 to 17 as Rx (true). Indices shorter than two characters
					// make Substring throw.
					string strReferenzIndex = strIndex.Substring(0,2).ToUpper();
					if((strReferenzIndex.Equals("1A")) || ((strReferenzIndex.Equals("1B"))) || (strReferenzIndex.Equals("18")) || (strReferenzIndex.Equals("19")))
					{
						this.removePDOObject_event(strIndex, false);
					}
					if((strReferenzIndex.Equals("16")) || ((strReferenzIndex.Equals("17"))) || (strReferenzIndex.Equals("14")) || (strReferenzIndex.Equals("15")))
					{
						this.removePDOObject_event(strIndex, true);
					}
				}
				if(this.updateView_event != null)
				{
					this.updateView_event(strIndex);
				}
			}
			this.bIsModified = this.bIsModified || returnValue;
		}

        /// <summary>
        /// Removes the CANOpen sub object specified by index.
        /// </summary>
        /// <param name="objIndex">The hex-object index of the CANOpen object.</param>
        /// <param name="subIndex">The hex-sub index to remove the CANOpen sub object.</param>
        public void RemoveSubObject(string objIndex, string subIndex)
        {
			bool returnValue = this.deviceSerialize.RemoveSubObject(objIndex, subIndex);

			if(returnValue)
			{
				if(this.removeNetworkVariable_event != null)
				{
					// Network variables are removed only for IEC relevant devices and indices
					// starting with A.
					if(this.IsIECRelevant())
					{
						string strReferenzIndex = objIndex.Substring(0,1).ToLower();
						if(strReferenzIndex.CompareTo("a") == 0)
						{
							this.removeNetworkVariable_event(objIndex + "sub" + subIndex);
						}
					}
				}

				if(this.removeMapPDoObject_event != null)
				{
					// Only mapping objects, 16/17 for Rx and 1A/1B for Tx, raise the mapping
					// event; communication objects do not.
					string strReferenzIndex = objIndex.Substring(0,2).ToUpper();
					if((strReferenzIndex.Equals("1A")) || ((strReferenzIndex.Equals("1B"))))
					{
						string strIndex = objIndex + "sub" + subIndex;
						this.removeMapPDoObject_event(strIndex, false);
					}
					if((strReferenzIndex.Equals("16")) || ((strReferenzIndex.Equals("17"))))
					{
						string strIndex = objIndex + "sub" + subIndex;
						this.removeMapPDoObject_event(strIndex, true);
					}
				}
				if(this.updateView_event != null)
				{
					this.updateView_event(objIndex);
				}
			}
			this.bIsModified =  this.bIsModified || returnValue;
        }
		
		/// <summary>
		/// Append a CANopen sub object select by a index.
		/// </summary>
		/// <param name="strValues">A string array with main index,sub index and possible attributes.</param>
		/// <returns>True, if a new node was created, otherwise false.</returns>
		public bool AppendCANopenSubObject(string[] strValues)
		{						
            bool returnValue = this.deviceSerialize.AppendCANopenSubObject(strValues);

			if(returnValue)
			{
				if(this.createNetworkVariable_event != null)
				{
					if(this.IsIECRelevant())
					{
						// Same rule as for removal: a network variable is created only for an IEC
						// relevant device and an index starting with A.
						string strReferenzIndex = strValues[0].Substring(0,1).ToLower();
						if(strReferenzIndex.CompareTo("a") == 0)
						{
							this.createNetworkVariable_event(strValues[0] + "sub" + strValues[1]);
						}
					}
				}
				if(this.addMapPD0Object_event != null)
				{
					string strReferenzIndex = strValues[0].Substring(0,2).ToUpper();
					if((strReferenzIndex.Equals("1A")) || ((strReferenzIndex.Equals("1B"))))
					{
						string strIndex = strValues[0] + "sub" + strValues[1];
						this.addMapPD0Object_event(strIndex, false);
					}
					if((strReferenzIndex.Equals("16")) || ((strReferenzIndex.Equals("17"))))
					{
						string strIndex = strValues[0] + "sub" + strValues[1];
						this.addMapPD0Object_event(strIndex, true);
					}
				}
				if(this.updateView_event != null)
				{
					// The view gets the full sub object name, whereas RemoveSubObject passes only
					// the object index.
					string index = strValues[0] + "sub" + strValues[1];
					this.updateView_event(index);
				}
			}
			this.bIsModified = this.bIsModified || returnValue;
            return returnValue;		
		}

		public void EditCANOpenObject(string index, string subIndex, string newName, string newValue)
		{
			bool bRetVal = this.deviceSerialize.EditCANOpenObject(index, subIndex, newName, newValue);
			this.bIsModified = this.bIsModified || bRetVal;

			string strIndex = index;
			// An empty subindex addresses the object itself, so "sub" is appended only when one is
			// given.
			if(!subIndex.Equals(""))
			{
				strIndex += ("sub" + subIndex);
			}

			if(bRetVal)
			{
				if(this.updateNetworkVariable_event != null)
				{
					if(this.IsIECRelevant())
					{
						// An empty index makes Substring throw here, but only after the edit has
						// succeeded.
						string strReferenzIndex = strIndex.Substring(0,1).ToLower();
						if(strReferenzIndex.CompareTo("a") == 0)
						{
							this.updateNetworkVariable_event(strIndex);
						}
					}
				}

				if(this.updateView_event != null)
				{
					this.updateView_event(strIndex);
				}
			}
		}

		public void EditCANOpenObjectSubIndex(string index, string subIndex, string newName, string newSubIndex)
		{
			this.bIsModified |= this.deviceSerialize.EditCANOpenObjectSubIndex(index, subIndex, newName, newSubIndex);
			// The view is updated whether or not the edit succeeded, and with the old subindex.
			if(this.updateView_event != null)
			{
				this.updateView_event(index + "sub" + subIndex);
			}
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
			if(this.updateView_event != null)
			{
				// The view is refreshed even when no description was changed.
				this.updateView_event(index);
			}
		}

		/// <summary>
		/// Sets the device commisioning.
		/// </summary>
		/// <param name="nodeID">The node id of the device</param>
		/// <param name="nodeName">The node name</param>
		/// <param name="sBaudRate">The baudrate</param>
		/// <param name="networkNumber">The network number</param>
		/// <param name="sNetworkName">The network name</param>
		/// <param name="isManager">Flag, device is manager or not</param>
		public void SetDeviceCommisioning(int nodeID, string nodeName, string sBaudRate, int networkNumber, string sNetworkName, bool isManager)
		{
			this.bIsModified |= this.deviceSerialize.SetDeviceCommisioning(nodeID, nodeName, sBaudRate, networkNumber, sNetworkName, isManager);
		}
		
		public void SetNodeID(int nodeID)
		{
			this.bIsModified |= this.deviceSerialize.SetNodeID(nodeID);
		}

		/// <summary>
		/// Sets the new file name.
		/// </summary>
		/// <param name="fileName">The new file name.</param>
		public void SetNewFileName(string fileName)
		{
			// Does not touch the modified flag.
			this.deviceSerialize.SetNewFileName(fileName);
		}


		public void SetNodeName(string sNodeName)
		{
			this.bIsModified |= this.deviceSerialize.SetNodeName(sNodeName);
		}
	
		/// <summary>
		/// Sets the synchronisation object.
		/// </summary>
		/// <param name="sWindowLength">Length of the window.</param>
		/// <param name="sCyclePeriode">The cycle periode.</param>
		/// <param name="sSyncManager">The sync manager.</param>
		public void SetSynchronisationObject(string sWindowLength, string sCyclePeriode, string sSyncManager)
		{
			this.bIsModified |= this.deviceSerialize.SetSynchronisationObject(sWindowLength, sCyclePeriode,sSyncManager);
		}

		/// <summary>
		/// Removes the synchronisation object.
		/// </summary>
		public void RemoveSynchronisationObject()
		{
			this.bIsModified |= this.deviceSerialize.RemoveSynchronisationObject();
		}

		/// <summary>
		/// Cleares all nw vars.
		/// </summary>
		/// <returns>True if all nw vars were cleared, otherwise false.</returns>
		public bool ClearAllNWVars()
		{
			bool bRetVal = this.deviceSerialize.ClearAllNWVars();
			this.bIsModified = this.bIsModified || bRetVal;
			return bRetVal;
		}
		
		/// <summary>
		/// Sets the attribute value.
		/// </summary>
		/// <param name="index">Index.</param>
		/// <param name="xmlAttrName">Name of the XML attr.</param>
		/// <param name="value">The value.</param>
		/// <returns>True, if an attribute was set, otherwise false.</returns>
		public bool SetAttributeValue(string index, string xmlAttrName, string value)
		{
			// Only a successful change refreshes the view and sets the flag.
			bool bRetVal = this.deviceSerialize.SetAttributeValue(index, xmlAttrName, value);
			//Update view
			if(bRetVal)
			{
				if(this.updateView_event != null)
				{
					this.updateView_event(index);
				}
			}
			this.bIsModified = this.bIsModified || bRetVal;
			return bRetVal;
			
		}
		#endregion


		#region Eventhandler

		/// <summary>
		/// Passes COB-ID changes from the device data on to subscribers of this configuration;
		/// without a subscriber they are dropped.
		/// </summary>
		private void OnChangeCobIdValue(string cobId, string index, string parameterName)
		{
			if(this.changeCobIDValue_event != null)
			{
				this.changeCobIDValue_event(cobId, index, parameterName);
			}
		}
		#endregion


		#region Member

		/// <summary>
		/// A serialisation object to serialise an epsg203-3.eds file.
		/// </summary>
		private CANopenDeviceData deviceSerialize;

		private bool bIsModified;
		#endregion
	}
}
