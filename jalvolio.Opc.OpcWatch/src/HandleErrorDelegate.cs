/*
 * Declares the callback signature used to pass on an error message string.
 */
namespace jalvolio.Opc.OpcWatch
{
	public delegate void HandleErrorDelegate(string message);
}
