namespace QuaroFen.Tortenix.Workbench.Core.Utilities
{
    /// <summary>
    /// Creates a new instance on every call.
    /// </summary>
    public interface IFactory<T>
    {
        T Create();
    }

    /// <summary>
    /// Creates a new instance from one argument.
    /// </summary>
    public interface IParametrizedFactory<TParameter, T>
    {
        T Create(TParameter parameter);
    }

    /// <summary>
    /// Creates a new instance from two arguments.
    /// </summary>
    public interface IParametrizedFactory<TParameter1, TParameter2, T>
    {
        T Create(TParameter1 parameter1, TParameter2 parameter2);
    }

    /// <summary>
    /// Creates a new instance from three arguments.
    /// </summary>
    public interface IParametrizedFactory<TParameter1, TParameter2, TParameter3, T>
    {
        T Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3);
    }
}
