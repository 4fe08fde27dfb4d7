using System;
using System.Collections;


namespace Jalvolio.PowerMap.FieldBusProcessor
{
	/// <summary>
	/// Keeps separate warning and error counters next to the list; both counters change only
	/// through the Add methods below.
	/// </summary>
	public class ErrorMessageList : ArrayList
	{
		#region Member

		/// <summary>
		/// Counts only messages added through AddWarningMessage; a plain Add or Remove on the base
		/// list leaves it unchanged.
		/// </summary>
		private  int warningMessageCount;
		private  int errorMessageCount;

		#endregion 


		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public ErrorMessageList()
		{
		}

		#endregion


		#region Events

		public event newErrorMessageInList_delegate addMessage_Event;
		#endregion


		#region Property

		/// <summary>
		/// Gets the number of messages of the type warning.
		/// </summary>
		public int WarningMessageCount
		{
			get
			{
				return this.warningMessageCount;
			}
		}

		/// <summary>
		/// Gets the number of messages of the type error.
		/// </summary>
		public int ErrorMessageCount
		{
			get
			{
				return this.errorMessageCount;
			}
		}

		#endregion


		#region Methods

		/// <summary>
		/// Adds an error message object to the end of this ErrorMessageList. 
		/// </summary>
		/// <param name="message">The UnknownErrorMessage, warning or error.</param> 
		/// <returns>The System.Int32 index at which the message has been added.</returns> 
		public int AddWarningMessage(object message)
		{
			// The event fires before the counter is raised, so a handler reading
			// WarningMessageCount sees the old value.
			int retValue = base.Add(message);
			if(addMessage_Event != null)
			{
				addMessage_Event();
			}
			this.warningMessageCount++;
			
			return retValue;
		}

		/// <summary>
		/// Adds an error message object to the end of this ErrorMessageList. 
		/// </summary>
		/// <param name="message">The UnknownErrorMessage, warning or error.</param> 
		/// <returns>The System.Int32 index at which the message has been added.</returns> 
		public int AddErrorMessage(object message)
		{
			// Add is not overridden here, so this is the ArrayList Add, the same call as base.Add
			// in AddWarningMessage.
			int retValue = Add(message);
			if(addMessage_Event != null)
			{
				addMessage_Event();
			}
			// Raised after the event, as with warnings, so handlers see the count without this
			// message.
			this.errorMessageCount++;
			
			return retValue;
		}

		/// <summary>
		/// Resets all message counters.
		/// </summary>
		public void ResetAllMessageCounter()
		{
			// Only the counters are reset; the messages themselves stay in the list, so counts and
			// Count can differ afterwards.
			this.warningMessageCount = 0;
			this.errorMessageCount = 0;
		}

		#endregion
	}
}
