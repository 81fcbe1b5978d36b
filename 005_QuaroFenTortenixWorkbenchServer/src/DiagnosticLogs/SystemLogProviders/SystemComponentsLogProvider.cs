namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogProviders
{
    using System;
    using SystemLogWriters;
    using SystemInformationProviders;

    /// <summary>
    /// Writes the OS native components and the HID components the system information provider
    /// reports.
    /// </summary>
    internal class SystemComponentsLogProvider : BaseSystemLogProvider
    {
        private readonly ISystemInformationProvider _systemInformationProvider;

        public SystemComponentsLogProvider(ISystemInformationProvidersFactory systemInformationProvidersFactory)
        {
            if (systemInformationProvidersFactory == null)
            {
                throw new ArgumentNullException(nameof(systemInformationProvidersFactory));
            }
            // The provider is taken from the factory once, here, and every later Write reuses it.
            _systemInformationProvider = systemInformationProvidersFactory.GetSystemInformationProvider();
        }

        public override string Name => "SYSTEM COMPONENTS";

        public override void Write(ISystemLogWriter systemLogWritter)
        {
            base.Write(systemLogWritter);
            // OS native components always come before HID components, and both come from the same
            // provider.
            systemLogWritter.WriteCollection(_systemInformationProvider.GetOsNativeComponentsLog());
            systemLogWritter.WriteCollection(_systemInformationProvider.GetHidComponentsLog());
        }
    }
}
