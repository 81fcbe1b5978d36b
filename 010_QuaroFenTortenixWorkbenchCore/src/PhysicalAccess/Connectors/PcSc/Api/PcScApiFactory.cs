using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using System;
using System.Runtime.InteropServices;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api
{
    /// <summary>
    /// Creates instance of known PC/SC API based upon the operating system.
    /// </summary>
    internal class PcScApiFactory : IFactory<IPcScApi>, IFactory<IPcScConnectionApi>, IFactory<IPcScResourceManagerApi>
    {
        /// <summary>
        /// Creates a new instance of <see cref="IPcScApi"/> object.
        /// </summary>
        /// <exception cref="PlatformNotSupportedException">No PC/SC interface available</exception>
        IPcScApi IFactory<IPcScApi>.Create()
        {
            IPcScApi pcscApi;

            // Platform checks run in order Windows, macOS, Linux; each maps to its own native
            // binding. Any other OS throws at creation time.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                pcscApi = new PcScWinSCard();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                pcscApi = new PcScOsX();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                pcscApi = new PcScLite();
            }
            else
            {
                // Thrown from every Create overload, because the other two delegate here.
                throw new PlatformNotSupportedException($"{this} could not create instance of {nameof(IPcScApi)} which would support {RuntimeInformation.OSDescription}");
            }

            return pcscApi;
        }

        /// <summary>
        /// Creates a new instance of <see cref="IPcScResourceManagerApi"/> object.
        /// </summary>
        IPcScResourceManagerApi IFactory<IPcScResourceManagerApi>.Create()
        {
            // One object serves all three interfaces, so each call returns a new full API
            // instance.
            return ((IFactory<IPcScApi>)this).Create();
        }

        /// <summary>
        /// Creates a new instance of <see cref="IPcScConnectionApi"/> object.
        /// </summary>
        IPcScConnectionApi IFactory<IPcScConnectionApi>.Create()
        {
            return ((IFactory<IPcScApi>)this).Create();
        }
    }
}
