using System;

namespace QuaroFen.Tortenix.Workbench.Server.Utilities
{
    /// <summary>
    /// Allows to perform an initialization and ensure that deinitilization will take place once we go out of scope
    /// </summary>
    /// <typeparam name="TResource">A resource that will be guarded by teh RaiiAdapter</typeparam>
    internal class RaiiAdapter<TResource>: IDisposable
    {
        private readonly Action<TResource> _deinitializer;
        private readonly TResource _resource;

        /// <summary>
        /// The resource itself may be null; only the two actions are checked.
        /// </summary>
        public RaiiAdapter(TResource resource, Action<TResource> initializer, Action<TResource> deinitializer)
        {
            if (initializer is null)
            {
                throw new ArgumentNullException(nameof(initializer));
            }

            _deinitializer = deinitializer ?? throw new ArgumentNullException(nameof(deinitializer));
            _resource = resource;

            initializer(_resource);
        }

        public void Dispose()
        {
            // No guard against a second Dispose; each call runs the deinitializer again.
            _deinitializer(_resource);
        }
    }
}
