/*
 * Message severity; CommonController logs each at the matching level.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views;

public enum MessageType
{
    Information,
    Warning,
    Error
}
