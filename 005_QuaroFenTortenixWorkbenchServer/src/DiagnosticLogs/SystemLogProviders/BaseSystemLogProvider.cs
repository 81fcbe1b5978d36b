/*
 * Base for log sections whose Write prints a banner line: ten '=' signs, then Name, then '='
 * padding out to 100 characters.
 */
namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogProviders
{
    using SystemLogWriters;

    public abstract class BaseSystemLogProvider : ISystemLogProvider
    {
        public abstract string Name { get; }

        public virtual void Write(ISystemLogWriter systemLogWriter)
        {
            systemLogWriter.WriteLine((new string('=', 10) + Name).PadRight(100, '='));
        }
    }
}
