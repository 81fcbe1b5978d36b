/*
 * Byte codes for the error field of an Apollo reply, from NoError at zero to GenError at five;
 * according to its description, NoError is the only value a command may carry.
 */
using System.ComponentModel;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    internal enum ErrorStatus: byte
    {
        [Description("All is OK (only value allowed in a command APDU)")]
        NoError = 0,
        
        [Description("The reply could not fit into the response buffer")]
        TooBig = 1,
        
        [Description("The item specified does not exist")]
        NoSuchName = 2,

        [Description("A set operation specified an invalid value")]
        BadValue = 3,

        [Description("An attempt was made to modify a read-only variable")]
        ReadOnly = 4,

        [Description("Some other error")]
        GenError = 5
    }
}
