/*
 * Builds an IConverter chain as immutable struct values, where each call returns a new builder.
 * The public AddConversion overloads start a chain from an initial delegate, and the options form
 * binds its options value in a closure. The explicit interface overloads extend the chain by
 * passing the held delegate and the next step to Then, and the returned builder's output type
 * becomes that step's result. Build wraps whatever delegate is currently held in a Converter.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Pacs
{
    internal readonly struct ConverterBuilder<TInput, TOutput> : IConverterBuilder<TInput, TOutput>
    {
        private readonly Func<TInput, TOutput> _conversion;

        private ConverterBuilder(Func<TInput, TOutput> conversion) => _conversion = conversion;

        public IConverterBuilder<TInput, TOutput> AddConversion(Func<TInput, TOutput> initialConversion)
        {
            if (initialConversion == null)
            {
                throw new ArgumentNullException(nameof(initialConversion));
            }

            // Starting a chain keeps nothing from this builder; the new value holds only
            // initialConversion.
            return new ConverterBuilder<TInput, TOutput>(initialConversion);
        }

        public IConverterBuilder<TInput, TOutput> AddConversion<TOptions>(Func<TInput, TOptions, TOutput> initialConversion, TOptions options)
        {
            if (initialConversion == null)
            {
                throw new ArgumentNullException(nameof(initialConversion));
            }

            // options is captured once here and passed unchanged on every later conversion.
            return new ConverterBuilder<TInput, TOutput>(x => initialConversion.Invoke(x, options));
        }

        /// <summary>
        /// A builder whose delegate was never set, such as default(ConverterBuilder), passes null
        /// here, and the Converter constructor throws ArgumentNullException.
        /// </summary>
        IConverter<TInput, TOutput> IConverterBuilder<TInput, TOutput>.Build() => new Converter<TInput, TOutput>(_conversion);

        IConverterBuilder<TInput, TResult> IConverterBuilder<TInput, TOutput>.AddConversion<TResult>(Func<TOutput, TResult> nextConversion)
        {
            if (nextConversion == null)
            {
                throw new ArgumentNullException(nameof(nextConversion));
            }

            return new ConverterBuilder<TInput, TResult>(_conversion.Then(nextConversion));
        }

        IConverterBuilder<TInput, TResult> IConverterBuilder<TInput, TOutput>.AddConversion<TOptions, TResult>(Func<TOutput, TOptions, TResult> nextConversion, TOptions options)
        {
            if (nextConversion == null)
            {
                throw new ArgumentNullException(nameof(nextConversion));
            }

            // The TOptions value is handed to Then together with the next step, so the step
            // receives the same options on every call.
            return new ConverterBuilder<TInput, TResult>(_conversion.Then(nextConversion, options));
        }
    }
}
