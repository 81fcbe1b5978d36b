using System;

namespace QuaroFen.Tortenix.Workbench.Core.Pacs;

internal static class FunctionalExtensions
{
    /// <summary>
    /// Chains two conversions; current runs first and its result goes into next.
    /// </summary>
    public static Func<TInput, TOutput> Then<TInput, TIntermediary, TOutput>(this Func<TInput, TIntermediary> current, Func<TIntermediary, TOutput> next)
    {
        return input => next(current(input));
    }

    /// <summary>
    /// Same chaining, but next also gets an options value that is fixed when the chain is built.
    /// </summary>
    public static Func<TInput, TOutput> Then<TInput, TIntermediary, TOptions, TOutput>(this Func<TInput, TIntermediary> current, Func<TIntermediary, TOptions, TOutput> next, TOptions options)
    {
        return input => next(current(input), options);
    }
}
