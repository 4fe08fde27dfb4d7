/*
 * Declares a callback type carrying an index, a CobId and a parameter name.
 */
namespace Jalvolio.PowerMap.Device
{
    public delegate void changeCobId_delegate(string index, string CobId, string parameterName);
}
