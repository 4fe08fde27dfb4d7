using System.Collections;

using Jalvolio.PowerMap.FieldBusProcessor;

namespace Jalvolio.PowerMap
{
    /// <summary>
    /// The loaded networks of the browser in tree order: entry i is the network shown by child i
    /// of the root row.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FieldBusDataList : ArrayList
    {
        public new IFieldBus this[int index]
        {
            get { return (IFieldBus)base[index]; }
        }

        public void SetAt(int index, IFieldBus fieldBus)
        {
            base[index] = fieldBus;
        }

        /// <summary>
        /// The network with this network ID, or null.
        /// </summary>
        public IFieldBus GetEntryByID(int networkID)
        {
            foreach (IFieldBus fieldBus in this)
            {
                if (fieldBus.GetNetworkID() == networkID)
                    return fieldBus;
            }
            return null;
        }

        /// <summary>
        /// The network with this name, or null.
        /// </summary>
        public IFieldBus GetEntryByName(string networkName)
        {
            foreach (IFieldBus fieldBus in this)
            {
                if (fieldBus.GetNetworkName().Equals(networkName))
                    return fieldBus;
            }
            return null;
        }
    }
}
