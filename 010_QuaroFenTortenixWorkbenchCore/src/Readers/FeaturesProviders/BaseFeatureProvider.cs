using System;
using System.Threading.Tasks;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    ///   A template class for <see cref="IFeatureProvider" /> implementation that satisfies a contract that get/set
    ///   actions have to be lazily evaluated (when this object provides get method or set method).
    /// </summary>
    internal abstract class BaseFeatureProvider : IFeatureProvider
    {
        public IReaderApi ReaderApi { get; private set; }

        protected BaseFeatureProvider(IReaderApi readerApi)
        {
            ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));
            ReaderApi = readerApi;
        }

        /// <summary>
        /// Both directions throw by default; for example the apply providers override only
        /// SetFeature.
        /// </summary>
        public virtual void GetFeature()
        {
            throw new NotSupportedException();
        }

        public virtual void SetFeature()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Cold task started here, so the reader command starts only when the async method is
        /// called, and its exceptions are seen only by awaiting the task.
        /// </summary>
        public Task GetFeatureAsync()
        {
            var task = new Task(GetFeature);
            task.Start();
            return task;
        }

        public Task SetFeatureAsync()
        {
            var task = new Task(SetFeature);
            task.Start();
            return task;
        }
    }
}
