namespace QuaroFen.Tortenix.Workbench.Core.Pacs;

/// <summary>
/// One finished conversion pipeline.
/// </summary>
internal interface IConverter<TInput, TOutput>
{
    TOutput Convert(TInput input);
}
