/*
 * Operations a test driver calls on the network browser: activate a network, rename or delete a
 * node, and look up a network by name.
 */
namespace Jalvolio.PowerMap.FieldBusProcessor
{
    public interface IAutoTestBrowser
    {
        void SetActiveNetwork(int internalNetworkID);
        void RenameNode(string oldDeviceName, string newLabel);
        int GetNetworkCountIDByName(string networkName);
        void DeleteNode(int internalID, bool isDevice);
    }
}
