/*
 * Wraps one delegate as an IConverter. The constructor rejects a null delegate, and Convert
 * invokes that delegate on each input, so any exception it throws reaches the caller.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Pacs
{
    internal readonly struct Converter<TInput, TOutput> : IConverter<TInput, TOutput>
    {
        private readonly Func<TInput, TOutput> _conversionPipeline;

        public Converter(Func<TInput, TOutput> conversion)
        {
            _conversionPipeline = conversion ?? throw new ArgumentNullException(nameof(conversion));
        }

        public TOutput Convert(TInput input)
        {
            return _conversionPipeline.Invoke(input);
        }
    }
}
