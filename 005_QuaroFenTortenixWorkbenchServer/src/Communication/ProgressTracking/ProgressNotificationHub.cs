/*
 * Strongly typed SignalR hub with no methods; client calls use IProgressTrackingClient.
 */
using Microsoft.AspNetCore.SignalR;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.ProgressTracking
{
    public class ProgressNotificationHub : Hub<IProgressTrackingClient>
    {
    }
}
