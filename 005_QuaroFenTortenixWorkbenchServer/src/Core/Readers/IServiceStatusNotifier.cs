/*
 * Two waits: one on card status changes, one on reader status changes.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers
{
    public interface IServiceStatusNotifier
    {
        void WaitOnCardStatusChanged();
        void WaitOnReaderStatusChanged();
    }
}
