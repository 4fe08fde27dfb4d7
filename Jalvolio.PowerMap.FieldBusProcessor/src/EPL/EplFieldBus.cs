/*
 * Turns a loaded EPL device configuration into entries of the owning network's database.
 * AnalyseEplConfigFile is the entry point for a new node: it checks the configuration, registers
 * the node, then runs UpdateEplConfigFile and saves both the configuration and the network.
 * UpdateEplConfigFile rebuilds the node's network variables, PDO mapping objects, PDO
 * communication parameters and COB-IDs, then writes the commissioning data back into the
 * configuration. The private helpers read the eplConfig and currentDataInfoElement fields, which
 * UpdateEplConfigFile sets first, so they only work after it has run.
 */
using System;
using System.Collections;


namespace Jalvolio.PowerMap.FieldBusProcessor.EPL
{
	/// <summary>
	/// All methods for the EPL network.
	/// </summary>
	public class EplFieldBus : FieldBusNetwork
	{
		#region Constructor

		/// <summary>
		/// All database and network work goes through the passed network, not through this
		/// instance's own FieldBusNetwork state.
		/// </summary>
		public EplFieldBus(FieldBusNetwork network_i)
		{
			this.network = network_i;
		}

		#endregion


		#region Methods11
		
		/// <summary>
		/// Analyse the eds File. 
		/// </summary>
		/// <param name="fileName">FileName of the configuration file.</param>
		/// <param name="nIndex">Index of the array from network.</param>
		/// <param name="dataElement">DataInfo Element.</param>
		/// <returns>Flag, if File could be parsed.</returns>
		public bool AnalyseEplConfigFile(string fileName, int nIndex, DataInfoElement dataElement)
		{
			this.currentDataInfoElement = dataElement;
			eplConfig = this.currentDataInfoElement.LoadConfiguration() as IEplConfiguration;
			// On an invalid file, the last entry of DataInfoElementList is removed, so the caller
			// must have appended dataElement there just before this call.
			if(!eplConfig.IsValidEDS())
			{
				this.network.DataInfoElementList.RemoveAt(this.network.DataInfoElementList.Count - 1);
				return false;
			}
			
			// The node is registered under the bare file name, without its directory, and then
			// renumbered to the device's node ID.
			System.IO.FileInfo finfo = new System.IO.FileInfo(dataElement.GetConfigurationFile());				
			this.network.PMCDatabase.AppendNode(finfo.Name, nIndex);
			this.network.PMCDatabase.ChangeNodeNumber(nIndex, dataElement.GetDeviceNodeID());
				
			// initCall is true only on this path; the configuration is saved after the update so
			// that the commissioning values written at its end are stored.
			this.UpdateEplConfigFile(dataElement, true);
			dataElement.SaveConfiguration();

			this.network.PMCDatabase.SaveNetwork();

			return true;
		}

		/// <summary>
		/// Updates a data info element from an epsg30203-3.eds file.
		/// </summary>
		/// <param name="elem">The data info element to update.</param>
		/// <param name="initCall">Flag if it's the first call of this method.</param>
		public void UpdateEplConfigFile(DataInfoElement elem, bool initCall)
		{
			this.currentDataInfoElement = elem;
			// LoadConfiguration must return an IEplConfiguration; with the as cast any other type
			// gives null and the next call throws.
			this.eplConfig = currentDataInfoElement.LoadConfiguration() as IEplConfiguration;


			// Append all variables
			if(this.eplConfig.IsIECRelevant())
			{
				// The first IEC-relevant node becomes master when the network has none yet.
				if(!this.network.ExistAMaster())
				{
					this.network.ChangeMaster(elem.GetInternalIndex(), -1, true);
				}

				// Remove all network variables
				this.network.RemoveAllNetworkVariables(elem.GetInternalIndex());

				int nNetworkVarCount = eplConfig.GetNetworkVarCount();
				ArrayList networkVars = eplConfig.GetNetworkVars();
				// The count and the list come from separate calls, so the list must hold at least
				// GetNetworkVarCount entries.
				for(int nNetCnt=0; nNetCnt<nNetworkVarCount; nNetCnt++)
				{
					// Get an empty data point
					DataPointElement element = new DataPointElement();
					
					// Fill the data point with the necessary values
					element.SetAdress((string)networkVars[nNetCnt]);
					element.SetName(eplConfig.GetAttributeValue((string)networkVars[nNetCnt], "name"));

					element.SetLevel("2");
					int offset = 100;
					// This is string concatenation, not addition: internal index 3 and the sixth
					// variable (nNetCnt 5) give "3" + "105" = "3105".
					element.SetInternalID(elem.GetInternalIndex().ToString()  + (offset + nNetCnt).ToString());
					string strType = eplConfig.GetAttributeValue((string)networkVars[nNetCnt], "AccessType");
					// Only the access types "ro" and "rwr" mark the data point as an input; every
					// other value leaves IsInput at its default.
					if(strType == "ro" || strType == "rwr")
					{
						element.IsInput = true;
					}
	
					element.SetDatatype(eplConfig.GetAttributeValue((string)networkVars[nNetCnt], "dataType"));
					element.SetAccessType(eplConfig.GetAttributeValue((string)networkVars[nNetCnt], "AccessType"));
					string[] strIndex = element.GetAddress().Split("sub".ToCharArray());

					// ...and append this data point to the network
					elem.RegisterDataPoint(element, initCall);
					
					string[] nwValues = {
											element.GetAddress(),									//Adresse
											element.GetName(),										//Name
											element.GetInternalID(),								// Interner Identifkator
											element.GetDataType(),									// Datatype
											element.IsInput.ToString(),								// IO Flag
											element.GetAccessType(),								// Accesstype
											element.GetNWArrayStartIndex()
										 };
					
					this.network.PMCDatabase.SetNetworkVar(elem.GetInternalIndex(), nwValues);
				}
			}

			// Erase all MapTxPDO and ComParameter if they already exist
			this.network.RemoveAllMapTxPDO(elem.GetInternalIndex());
			// Existing mappings and communication parameters are removed first so that a repeated
			// update does not add them twice; Tx mapping and communication are then written before
			// Rx.
			this.network.RemoveAllComParameter(elem.GetInternalIndex());

			this.SetMappingObjectToDataBase(false);
			this.SetPDOCommunicationToDataBase(false);
			this.SetMappingObjectToDataBase(true);
			this.SetPDOCommunicationToDataBase(true);

			// This runs after the communication passes, which report each sub 1 value through
			// ChangePDOcobID; the element's CobIdList is then written out entry by entry.
			foreach(COBIdInformation cobItem in elem.CobIdList)
			{
				this.network.PMCDatabase.SetCOBIds(this.currentDataInfoElement.GetInternalIndex(), cobItem.CobID, cobItem.Index, cobItem.ParameterName);
			}

			// Update device commissioning			
			this.eplConfig.SetDeviceCommisioning(this.currentDataInfoElement.GetDeviceNodeID(),
														this.currentDataInfoElement.GetConfigurationName(),
														this.network.GetNetworkID(),
														this.network.GetNetworkName(),
														this.currentDataInfoElement.IsMaster());
		}

		/// <summary>
		/// Sets the mapping object to data base.
		/// </summary>
		/// <param name="isRxPDOMappingObjects">If set to <c>true</c> is RxPDO mapping objects.</param>
		private void SetMappingObjectToDataBase(bool isRxPDOMappingObjects)
		{
			// The Tx list is always fetched; for Rx it is cleared and replaced, so one variable
			// serves both directions.
			ArrayList alTxPDOMapObj = this.eplConfig.GetTxPDOMappingObjectIndices();
			
			if(isRxPDOMappingObjects)
			{
				alTxPDOMapObj.Clear(); 
				alTxPDOMapObj = this.eplConfig.GetRxPDOMappingObjectIndices();
			}		

			if(alTxPDOMapObj != null)
			{
				for(int nPDO=0; nPDO<alTxPDOMapObj.Count; nPDO++)
				{
					ArrayList tpdoIndicesWithoutSub0 = this.eplConfig.GetSubObjectIndecesWithoutSub0(alTxPDOMapObj[nPDO].ToString());
					foreach(string strIndex in tpdoIndicesWithoutSub0)
					{					
						string strActVal;
						strActVal = this.eplConfig.GetAttributeValue(strIndex, "actualValue");
						if(strActVal.Equals(""))
						{
							strActVal = this.eplConfig.GetAttributeValue(strIndex, "DefaultValue");
						}
						
						// Splitting on 'x' and taking the last part drops a "0x" prefix:
						// "0x60000108" becomes "60000108", giving object "6000" and sub "01",
						// trimmed to "1", so the parameter is "6000sub1". A sub of "00" gives
						// plain "6000", and "1A" stays unchanged. The text must hold at least six
						// characters, or Substring throws.
						string[] strIdx = strActVal.Split(new Char[]{'x'});
						long nParIndex = Defines.ConvertToDecimal(strIdx[strIdx.Length-1]);
						
						// Entries whose value converts to 0 are skipped and write nothing.
						if(nParIndex != 0)
						{
							string strIndexValue = strIdx[strIdx.Length -1];
							string strSubIndex = strIndexValue.Substring(4,2);
							if(strSubIndex.StartsWith("0"))
							{
								strSubIndex = strIndexValue.Substring(5,1);
							}
							string strParameter = strIndexValue.Substring(0, 4);
							if(!strSubIndex.Equals("0"))
							{
								strParameter += "sub" + strSubIndex;
							}
							
							string strName = this.eplConfig.GetAttributeValue(strParameter, "name");
							string strAccType = this.eplConfig.GetAttributeValue(strParameter, "AccessType");
							string strDataType = this.eplConfig.GetAttributeValue(strParameter, "dataType");
							string[] strTPDOMapObj = new string[]{strParameter, strName, strAccType, strDataType};

							this.network.SetPDOMapObject(this.currentDataInfoElement.GetInternalIndex(), alTxPDOMapObj[nPDO].ToString(), strIndex, strTPDOMapObj, isRxPDOMappingObjects);
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the PDO communication to data base.
		/// </summary>
		/// <param name="isRxPDOMappingObjects">If set to <c>true</c> [is RxPDO mapping objects].</param>
		private void SetPDOCommunicationToDataBase(bool isRxPDOMappingObjects)
		{
			// Get all txpdo com parameter				
			ArrayList alTxPDOCom = this.eplConfig.GetTxPDOCommunicationObjectIndices();
			
			if(isRxPDOMappingObjects)
			{
				alTxPDOCom.Clear(); 
				alTxPDOCom = this.eplConfig.GetRxPDOCommunicationObjectIndices();
			}		

			if(alTxPDOCom != null)
			{					
				// One array is reused for all indices; each pass overwrites all four slots before
				// SetPDOComParameter.
				string[] strTPDOComValues = new string[4]; 
					
				for(int nTPDOCom=0; nTPDOCom<alTxPDOCom.Count; nTPDOCom++)
				{	
					// For index "1800" the values are read from "1800sub1", "1800sub2", "1800sub3"
					// and "1800sub5", each taking the actual value or, when that is empty, the
					// default value; sub 4 is not read.
					string strTPDOComIndices = alTxPDOCom[nTPDOCom] + "sub";
					strTPDOComValues[0] = this.eplConfig.GetAttributeValue(strTPDOComIndices + "1", "actualValue");
					if(strTPDOComValues[0].Equals(""))
					{
						strTPDOComValues[0] = this.eplConfig.GetAttributeValue(strTPDOComIndices + "1", "DefaultValue");
					}
					
					string strparameterName = this.eplConfig.GetAttributeValue((string)alTxPDOCom[nTPDOCom], "ParameterName");
					this.currentDataInfoElement.ChangePDOcobID(strTPDOComValues[0], strTPDOComIndices + "1", strparameterName);

					strTPDOComValues[1] = this.eplConfig.GetAttributeValue(strTPDOComIndices + "2", "actualValue");
					if(strTPDOComValues[1].Equals(""))
					{
						strTPDOComValues[1] = this.eplConfig.GetAttributeValue(strTPDOComIndices + "2", "DefaultValue");
					}
					strTPDOComValues[2] = this.eplConfig.GetAttributeValue(strTPDOComIndices + "3", "actualValue");
					if(strTPDOComValues[2].Equals(""))
					{
						strTPDOComValues[2] = this.eplConfig.GetAttributeValue(strTPDOComIndices + "3", "DefaultValue");
					}
					strTPDOComValues[3] = this.eplConfig.GetAttributeValue(strTPDOComIndices + "5", "actualValue");
					if(strTPDOComValues[3].Equals(""))
					{
						strTPDOComValues[3] = this.eplConfig.GetAttributeValue(strTPDOComIndices + "5", "DefaultValue");
					}
					this.network.SetPDOComParameter(this.currentDataInfoElement.GetInternalIndex(), (string)alTxPDOCom[nTPDOCom], strTPDOComValues);
				}
			}
		}

		#endregion


		#region Member

		private FieldBusNetwork network;

		private IEplConfiguration eplConfig;

		/// <summary>
		/// Set by AnalyseEplConfigFile and UpdateEplConfigFile and shared with the private helpers;
		/// it refers to the same element passed as elem.
		/// </summary>
		private IFieldBusDataInfo currentDataInfoElement;

		#endregion
	}
}
