/*
 * Declares the callback signature for data-change notifications, which take a sender and
 * DataChangedEventArgs.
 */
namespace jalvolio.Opc.OpcWatch
{
	public delegate void DataChangedDelegate(object sender, DataChangedEventArgs e);
}
