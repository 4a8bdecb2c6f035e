/*
 * Exception type for CAN failures that adds nothing to Exception beyond the three standard
 * constructors.
 */
using System;

namespace CanMonitor
{
    public class CANException : Exception
    {
        public CANException()
        : base()
        {
        }

        public CANException(string Message)
        : base(Message)
        {
        }

        public CANException(string Message, Exception innerException)
        : base(Message, innerException)
        {
        }
    }
}
