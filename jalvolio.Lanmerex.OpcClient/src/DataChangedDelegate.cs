namespace jalvolio.Lanmerex.OpcClient
{
	/// <summary>
	/// Defines the signature for a method that can subscribe to this event.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void DataChangedDelegate(object sender, DataChangedEventArgs e);
}
