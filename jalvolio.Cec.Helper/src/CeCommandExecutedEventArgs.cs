using System;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// A message with its command type and fault, e.g. from the repository to the controller.
    /// </summary>
    public class CeCommandExecutedEventArgs : EventArgs
    {
        public CeCommandExecutedEventArgs(string message, CommandType commandType, ExceptionType exceptionType)
        {
            Message = message;
            CurrentCommandType = commandType;
            CurrentExceptionType = exceptionType;
        }

        public string Message { get; private set; }

        public CommandType CurrentCommandType { get; private set; }

        public ExceptionType CurrentExceptionType { get; private set; }
    }
}
