/*
 * Exception that carries a StatusCode; the runner throws it with the tool's nonzero exit code cast
 * to StatusCode, or with SecurityException when elevation is refused.
 */
using System;
using System.Runtime.Serialization;

namespace QuaroFen.Tortenix.Tools.RegistryManipulator.Contract
{
    [Serializable]
    public class RegistryManipulatorException : Exception
    {
        private const string ExceptionMessageFormat = "Operation failed due to {0}.";
        /// <summary>
        /// Left at its default, Success, by the constructors without a code and by the
        /// serialization constructor.
        /// </summary>
        public StatusCode Code { get; }


        public RegistryManipulatorException()
        {
        }

        public RegistryManipulatorException(string message) : base(message)
        {
        }

        public RegistryManipulatorException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Exit code 3 gives the message "Operation failed due to InvalidArguments."
        /// </summary>
        public RegistryManipulatorException(StatusCode code) : this(string.Format(ExceptionMessageFormat, code))
        {
            this.Code = code;
        }

        public RegistryManipulatorException(StatusCode code, Exception inner) : this(string.Format(ExceptionMessageFormat, code), inner)
        {
            this.Code = code;
        }

        protected RegistryManipulatorException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }
}
