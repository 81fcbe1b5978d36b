using System;
using System.Threading.Tasks;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    ///   A template class for <see cref="IFeatureProvider{TFeature}" /> implementation that satisfies a contract that get/set
    ///   actions have to be lazily evaluated (when this object provides feature value being it get method or set method).
    /// </summary>
    internal abstract class BaseFeatureProvider<TFeature> : IFeatureProvider<TFeature>
    {
        public IReaderApi ReaderApi { get; private set; }

        protected BaseFeatureProvider(IReaderApi readerApi)
        {
            ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));
            ReaderApi = readerApi;
        }

        /// <summary>
        /// The base get and set throw NotSupportedException, so a subclass overrides only the
        /// direction it supports.
        /// </summary>
        public virtual TFeature GetFeature()
        {
            throw new NotSupportedException();
        }

        public virtual void SetFeature(TFeature value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The task is created cold and started here, so no reader command runs until this method
        /// is called; an exception from GetFeature surfaces when the returned task is awaited.
        /// </summary>
        public Task<TFeature> GetFeatureAsync()
        {
            var task = new Task<TFeature>(GetFeature);
            task.Start();
            return task;
        }

        public Task SetFeatureAsync(TFeature value)
        {
            // value is captured by the lambda, and SetFeature runs on a thread-pool thread once
            // Start is called.
            var task = new Task(() => SetFeature(value));
            task.Start();
            return task;
        }
    }
}
