/*
 * Exception this client throws for failed OPC requests, unknown subscriptions or malformed paths.
 */
using System;

namespace jalvolio.Lanmerex.OpcClient
{
	public class OpcDataSourceException : ApplicationException
	{
		public OpcDataSourceException(string message)
			: base(message)
		{
		}
	}
}
