/*
 * Reads a project file in Windows INI format through the kernel32 profile-string calls and caches
 * its nodes and network settings. The constructor does all the reading at once. It takes the group
 * count from STATISTICS, then each group's node count, then one Node_ section per node, and
 * finally NetConfig and NetComment. The properties and node getters only return these cached
 * results, so later edits to the file are not seen by an existing instance.
 */
using Jalvolio.PowerMap.FieldBusProcessor;
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace Jalvolio.PowerMap.PMNetworkBrw
{
    public class ImportProCANopenProject
    {
        /// <summary>
        /// Section names are built from these prefixes plus 1-based numbers, e.g. group 2, node 3
        /// is read from section Node_2_3.
        /// </summary>
        private static string INI_SEC_STATISTICS = "STATISTICS";
        private static string INI_ATTR_GROUPS = "Groups";

        private static string INI_SEC_GROUP = "GROUP_";
        private static string INI_ATTR_NODES = "Nodes";

        private static string INI_SEC_NODE = "Node_";

        private static string INI_ATTR_NODE_NAME = "NodeName";
        private static string INI_ATTR_DCF = "DCF";
        private static string INI_ATTR_NODE_ID = "NodeId";

        private static string INI_SEC_NETCONFIG = "NetConfig";
        private static string INI_ATTR_BAUDRATE = "Baudrate";

        private static string INI_SEC_NET_COMMENT = "NetComment";
        private static string INI_ATTR_LINES = "Lines";
        private static string INI_ATTR_LINE = "Line";

        private static string INI_ATTR_NETWORK_NAME = "NetworkName";

        private ArrayList proCANopenNodes;

        private string sProCANopenFile = "";

        /// <summary>
        /// Overwritten by the NetConfig read in the constructor, so it is null when that key is
        /// missing or empty.
        /// </summary>
        private string baudRate = "125";
        private string description = "";
        private string networkName = "";

        /// <summary>
        /// The path must be stored before the analysis runs, because the INI wrapper is created
        /// from it.
        /// </summary>
        public ImportProCANopenProject(string sProCANopenFile)
        {
            this.sProCANopenFile = sProCANopenFile;

            proCANopenNodes = new ArrayList();
            AnalyseProCANopenProject();
        }

        public string Baudrate { get { return baudRate; } }
        public string Description { get { return description; } }
        public string NetworkName { get { return networkName; } }

        public int GetNodeCount()
        {
            return proCANopenNodes.Count;
        }

        /// <summary>
        /// nCount is a zero-based position in read order (all nodes of group 1, then those of group
        /// 2, and so on), not a node ID; values outside 0 to GetNodeCount()-1 make the ArrayList
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public ProCANopenNodeInfo GetProCANopenNodeAtCount(int nCount)
        {
            return (ProCANopenNodeInfo)proCANopenNodes[nCount];
        }

        private class IniFileWrapper
        {

            private string filename;

            public string Filename { get { return filename; } }

            //implementing needed windows prims
            [DllImport("kernel32")]
            private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

            [DllImport("kernel32")]
            private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

            // Constructor
            public IniFileWrapper(string filename)
            {
                this.filename = filename;
            }

            public string GetIniValue(string section, string key)
            {
                StringBuilder sTemp = new StringBuilder();
                sTemp.Capacity = 1024;

                string sDefault = "";

                // The call returns the number of characters copied, so a missing key and a key
                // with an empty value both give 0 and make this method return null; values longer
                // than 1023 characters come back cut short.
                if (GetPrivateProfileString(section, key, sDefault, sTemp, sTemp.Capacity, filename) != 0)
                {
                    return sTemp.ToString();
                }
                else
                    return null;
            }

            public bool WriteIniValue(string section, string key, string value)
            {
                return WritePrivateProfileString(section, key, value, filename);
            }
        }

        private void AnalyseProCANopenProject()
        {
            IniFileWrapper pProCANopenIni = new IniFileWrapper(sProCANopenFile);

            //Groups
            int nGroupCount = Convert.ToInt32(pProCANopenIni.GetIniValue(INI_SEC_STATISTICS, INI_ATTR_GROUPS));

            // Convert.ToInt32 maps null to 0, so a missing Groups or Nodes entry yields no
            // iterations; non-numeric text throws FormatException.
            for (int nGroupIdx = 1; nGroupIdx <= nGroupCount; nGroupIdx++)
            {
                //Nodes
                int nNodeCount = Convert.ToInt32(pProCANopenIni.GetIniValue(INI_SEC_GROUP + nGroupIdx.ToString(), INI_ATTR_NODES));

                for (int nNodeIdx = 1; nNodeIdx <= nNodeCount; nNodeIdx++)
                {
                    ProCANopenNodeInfo proCANopenNode = new ProCANopenNodeInfo();

                    proCANopenNode.nodeName = pProCANopenIni.GetIniValue(INI_SEC_NODE + nGroupIdx.ToString() + "_" + nNodeIdx.ToString(), INI_ATTR_NODE_NAME);
                    proCANopenNode.dcfFile = pProCANopenIni.GetIniValue(INI_SEC_NODE + nGroupIdx.ToString() + "_" + nNodeIdx.ToString(), INI_ATTR_DCF);
                    string tmpStr = pProCANopenIni.GetIniValue(INI_SEC_NODE + nGroupIdx.ToString() + "_" + nNodeIdx.ToString(), INI_ATTR_NODE_ID);
                    proCANopenNode.deviceNodeID = (int)Defines.ConvertToDecimal(tmpStr);

                    proCANopenNodes.Add(proCANopenNode);
                }
            }

            //baudRate
            baudRate = pProCANopenIni.GetIniValue(INI_SEC_NETCONFIG, INI_ATTR_BAUDRATE);

            //networkName
            networkName = pProCANopenIni.GetIniValue(INI_SEC_NETCONFIG, INI_ATTR_NETWORK_NAME);
            // Fallback name built from group count and baud rate, e.g. 2 groups at baud rate 500
            // give PCONetwork_2_500.
            if (networkName == null)
            {
                networkName = "PCONetwork_" + nGroupCount.ToString() + "_" + baudRate;
            }

            //description
            long nLineCount = Defines.ConvertToDecimal(pProCANopenIni.GetIniValue(INI_SEC_NET_COMMENT, INI_ATTR_LINES));
            // Each LineN value is appended with a trailing newline, so lines "A" and "B" give
            // "A\nB\n"; a missing line adds only the newline.
            for (int nLineIdx = 1; nLineIdx <= nLineCount; nLineIdx++)
            {
                description = description + pProCANopenIni.GetIniValue(INI_SEC_NET_COMMENT, INI_ATTR_LINE + nLineIdx.ToString()) + "\n";
            }

        }

    }
}
