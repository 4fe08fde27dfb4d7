namespace jalvolio.Lanmerex.OpcClient
{
	/// <summary>
	/// Provides a class with static members for maintaining client settings for 
	/// OPC&nbsp;DA (Data-Access) communication on local (that is general) basis.
	/// </summary>
	public static class OpcConfiguration
	{
		#region Properties
		/// <summary>
		/// Value in ms, defaulting to 200. The setter accepts any int without checks.
		/// </summary>
		private static int subsriptionUpdateRate = 200;

		/// <summary>
		/// Gets or sets the interval that the subscription 
		/// will use to report any changes made to any item(s) within 
		/// the subscription in ms. 
		/// </summary>
		public static int SubsriptionUpdateRate
		{
			get
			{
				return subsriptionUpdateRate;
			}
			set
			{
				subsriptionUpdateRate = value;
			}
		}
		#endregion
	}
}
