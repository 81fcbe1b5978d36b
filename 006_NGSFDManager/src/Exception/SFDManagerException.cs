/*
 * Exception that carries an I/O return code with its message and inner exception, so a catching
 * method can hand that code back as its result.
 */
using System;
using System.Runtime.Serialization;
using MeltaLor;

namespace NGSFDManager.Exception
{
    [Serializable]
    public class SFDManagerException : System.Exception
    {
        public GlobalEnumerations.IOReturnCodes IOCode { get; set; }

        public SFDManagerException(string message, GlobalEnumerations.IOReturnCodes ioCode, System.Exception inner)
            : base(message, inner)
        {
            IOCode = ioCode;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
