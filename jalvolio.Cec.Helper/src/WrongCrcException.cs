using System;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Thrown when the stored CRC of a chart object or file does not match its content.
    /// </summary>
    public class WrongCrcException : Exception
    {
        public WrongCrcException(string objectType, string objectId)
            : base("Wrong CRC: " + objectType + " " + objectId)
        {
            ObjectType = objectType;
        }

        public string ObjectType { get; private set; }
    }
}
