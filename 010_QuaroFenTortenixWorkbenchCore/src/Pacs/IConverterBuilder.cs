using System;

namespace QuaroFen.Tortenix.Workbench.Core.Pacs;

/// <summary>
/// Chains conversion steps; each added step turns the current output into the next one.
/// </summary>
internal interface IConverterBuilder<TInput, TOutput>
{
    IConverterBuilder<TInput, TResult> AddConversion<TResult>(Func<TOutput, TResult> nextConversion);

    IConverterBuilder<TInput, TResult> AddConversion<TOptions, TResult>(Func<TOutput, TOptions, TResult> nextConversion, TOptions options);

    IConverter<TInput, TOutput> Build();
}
