using System;

namespace jalvolio.Opc.OpcWatch
{
	/// <summary>
	/// Represents errors that occur when using <see cref="OpcDataSource"/>.
	/// </summary>
	public class OpcDataSourceException : ApplicationException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OpcDataSourceException"/> class.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		public OpcDataSourceException(string message)
			: base(message)
		{
		}
	}
}
