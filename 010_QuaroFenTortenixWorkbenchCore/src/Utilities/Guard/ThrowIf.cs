global using Guard = QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using System;

namespace QuaroFen.Tortenix.Workbench.Core.Utilities.Guard
{
    /// <summary>
    /// Argument checks shared by the whole library; each throws the matching argument exception.
    /// </summary>
    public static class ThrowIf
    {
        /// <summary>
        /// Returns the argument when it is not null, so callers can check and assign in one step.
        /// </summary>
        public static T ArgumentIsNull<T>(T argument, string argumentName)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(argumentName);
            }

            return argument;
        }

        /// <summary>
        /// Rejects a value that is not a declared member of its enum.
        /// </summary>
        public static void EnumIsNotDefined<T>(T value, string argumentName) where T : struct, Enum
        {
            if (!Enum.IsDefined(typeof(T), value))
            {
                throw new ArgumentOutOfRangeException(argumentName, value, $"Value is not defined in {typeof(T).Name}.");
            }
        }
    }
}
