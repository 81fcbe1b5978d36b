/*
 * Writes the general section of the diagnostic log. After the base banner comes a named element of
 * six operating system and runtime properties, then a raw block of computer specification text.
 * Every value is read from the provider taken from the factory once at construction, so each Write
 * queries that same instance afresh.
 */
namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogProviders
{
    using System;
    using System.Collections.Generic;
    using SystemLogWriters;
    using SystemInformationProviders;

    internal class GeneralInformationLogProvider : BaseSystemLogProvider
    {
        private readonly ISystemInformationProvider _systemInformationProvider;

        public GeneralInformationLogProvider(ISystemInformationProvidersFactory systemInformationProvidersFactory)
        {
            if (systemInformationProvidersFactory == null)
            {
                throw new ArgumentNullException(nameof(systemInformationProvidersFactory));
            }
            _systemInformationProvider = systemInformationProvidersFactory.GetSystemInformationProvider();
        }

        public override string Name => "GENERAL INFORMATION";

        public override void Write(ISystemLogWriter systemLogWritter)
        {
            // Output order follows call order: banner, basic properties, then the raw data block.
            base.Write(systemLogWritter);
            var systemLogElement = GenerateBasicInformation();
            systemLogWritter.WriteElement(systemLogElement);
            var rawData = GenerateDetailedRawData();
            systemLogWritter.WriteRawElement(rawData);
        }

        /// <summary>
        /// Builds the 'Basic Information' element. Each property reads the provider at call time,
        /// so the values reflect the state at the moment Write runs.
        /// </summary>
        private SystemLogElement GenerateBasicInformation()
        {
            return new SystemLogElement
            {
                Name = "Basic Information",
                Properties = new List<SystemLogNamedValue>
                {
                    new SystemLogNamedValue { Name = "Operating system", Value = _systemInformationProvider.Description },
                    new SystemLogNamedValue { Name = "OS architecture", Value = _systemInformationProvider.PlatformArchitecture },
                    new SystemLogNamedValue { Name = "Framework", Value = _systemInformationProvider.FrameworkDescription },
                    new SystemLogNamedValue { Name = "CLR", Value = _systemInformationProvider.SystemVersion },
                    new SystemLogNamedValue { Name = "Runtime directory", Value = _systemInformationProvider.RuntimeDirectory },
                    new SystemLogNamedValue { Name = "Application architecture", Value = _systemInformationProvider.ProcessArchitecture }
                }
            };
        }

        /// <summary>
        /// Wraps the provider's raw system text under the 'Computer specification' heading. The
        /// text writer puts it unindented on the lines after that heading.
        /// </summary>
        private SystemLogRawElement GenerateDetailedRawData()
        {
            return new SystemLogRawElement
            {
                Name = "Computer specification",
                RawData = _systemInformationProvider.GetSystemRawData()
            };
        }
    }
}
