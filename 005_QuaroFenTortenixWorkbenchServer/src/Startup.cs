/*
 * Sets up the ASP.NET Core host that Bootstraper starts. The constructor loads
 * Settings/settings.json from beside the assembly. ConfigureServices registers the services,
 * several of them Core's existing instances, along with SignalR, server-sent events, controllers
 * and two SQLite DbContexts. Configure creates the data folders, migrates the user database,
 * builds the routing pipeline, wires up logging and hooks shutdown. The host calls the
 * constructor, then ConfigureServices, then Configure, so ServerConfiguration is ready for both.
 * When the application stops, the host's token is cancelled and the process exits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Data.Common;
using Lib.AspNetCore.ServerSentEvents;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using QuaroFen.Tortenix.Workbench.Server.Database.DataProviders;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.LogHandlers;
using Microsoft.Extensions.Logging;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;
using QuaroFen.Tortenix.Workbench.Server.Communication.ProgressTracking;
using QuaroFen.Tortenix.Workbench.Server.Core;
using QuaroFen.Tortenix.Workbench.Server.Utilities.ProcessHelper;
using QuaroFen.Tortenix.Workbench.Server.Utilities.ExternalTools;
using QuaroFen.Tortenix.Workbench.Server.Core.EEM;
using QuaroFen.Tortenix.Workbench.Server.Settings;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using System.Text.Json;
using QuaroFen.Tortenix.DbProvider.Contexts;
using QuaroFen.Tortenix.DbProvider.Repositories;
using QuaroFen.Tortenix.Workbench.Server.Communication;
using WorkbenchCore.Utilities;
using Microsoft.AspNetCore.Diagnostics.HealthChecks;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemInformationProviders;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogWriters;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogProviders;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update;
using QuaroFen.Tortenix.Workbench.Core.Readers.CardTechDetection;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using QuaroFen.Tortenix.Workbench.Server.Utilities;

namespace QuaroFen.Tortenix.Workbench.Server
{
    /// <summary>
    ///     This is main host file for ASP.NET core host with Kestrel web server
    /// </summary>
    internal class Startup
    {
        /// <summary>
        /// Paths that Configure maps to endpoints, except the health check path, which is answered
        /// by middleware placed ahead of routing.
        /// </summary>
        private const string ProgressNotificationHubRoute = "/progressNotification";
        private const string DeviceStatusServerSendEventsPath = "/api/readers/status";
        private const string SmartCardStatusServerSentEventsPath = "/api/cards/status";
        private const string HealthCheckRoute = "/healthCheck";

        /// <summary>
        /// Keys read from the JSON settings: a file and folder name for the constructor, two
        /// sections bound to DbSettings and Paths, and a top-level key for the EEM connector
        /// address.
        /// </summary>
        private const string SettingsFileName = "settings.json";
        private const string SettingsFileDirectoryName = "Settings";
        private const string DbSettingSection = "DbSettings";
        private const string PathSettingSection = "Paths";
        private const string EemInterfaceAddressSetting = "EemInterfaceAddress";

        /// <summary>
        /// Server configuration
        /// </summary>
        public IConfigurationRoot ServerConfiguration { get; }

        public Startup()
        {
            // The settings folder is found relative to the executing assembly, not the working
            // directory, so the launch location does not matter.
            string? currentExecPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string settingsPath = Path.Combine(currentExecPath, SettingsFileDirectoryName);
            
            // Because of optional: false, Build throws when Settings/settings.json is missing, so
            // startup fails instead of running with empty settings.
            IConfigurationBuilder configBuilder = new ConfigurationBuilder().SetBasePath(settingsPath).AddJsonFile(SettingsFileName, optional: false);

            ServerConfiguration = configBuilder.Build();
        }

        /// <summary>
        ///     This method  register service implementations.
        /// </summary>
        /// <param name="services">
        ///     The service collection.
        /// </param>
        public void ConfigureServices(IServiceCollection services)
        {
            // Bind copies the matching keys of the DbSettings section onto the object, and keys it
            // lacks keep their defaults. The object is captured by the DbContext lambdas below.
            var dbSettings = new DbSettings();
            ServerConfiguration.GetSection(DbSettingSection).Bind(dbSettings);


            // The Core services are existing instances from
            // QuaroFen.Tortenix.Workbench.Core.Services, so the container shares those objects
            // with Core code rather than creating its own.
            services
                .AddSingleton<ILogService>(QuaroFen.Tortenix.Workbench.Core.Services.LogService)
                .AddSingleton<QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService>(QuaroFen.Tortenix.Workbench.Core.Services.ReadersService)
                .AddSingleton<IHumanInterfaceDeviceService>(QuaroFen.Tortenix.Workbench.Core.Services.HumanInterfaceDeviceService)
                .AddSingleton<IReaderUpdateService>(QuaroFen.Tortenix.Workbench.Core.Services.ReaderUpdateService)
                .AddSingleton<ICardTechnologyDetectionService>(QuaroFen.Tortenix.Workbench.Core.Services.CardTechnologyDetectionService)
                .AddSingleton<IReadersService, ReadersService>()
                .AddSingleton<IKeyboardWedgeService, KeyboardWedgeService>()
                .AddSingleton<IKeyboardWedgesFactory, KeyboardWedgesFactory>()
                .AddSingleton<IReaderViewModelFactory, ReaderViewModelFactory>()
                .AddSingleton<IConfigurationModulesFactory, ConfigurationModulesFactory>()
                .AddSingleton<IDeviceModeSwitcher, DeviceModeSwitcher>()
                .AddSingleton<IApolloEemConnector, ApolloEemConnector>()
                .AddSingleton<IFeatureReportsSender, FeatureReportsSender>()
                .AddSingleton<IAdminProcessRunnerFactory, AdminProcessRunnerFactory>()
                .AddSingleton<ISystemInformationProvidersFactory, SystemInformationProvidersFactory>()
                .AddSingleton<IAppEnvironmentInformationProvider, AppEnvironmentInformationProvider>()
                .AddSingleton<ISystemLogWritersFactory, SystemLogWritersFactory>()
                .AddScoped<ICardDescriptionProvider, CardDescriptionProvider>()
                .AddSingleton<ILogHandler, TextLogHandler>()
                .AddScoped<IDefaultInfoRepository, DefaultInfoRepository>()
                .AddScoped<IUserInfoRepository, UserInfoRepository>()
                .AddSingleton<ISecretsStore>(QuaroFen.Tortenix.Workbench.Core.Services.SecretsStore);


            // This must come after the chain above, because it builds a provider from the
            // registrations so far to resolve IAppEnvironmentInformationProvider.
            this.RegisterSystemLogProviders(services);

            services.AddRegistryManagerRunner();
            services.AddHealthChecks();            
            services.AddSignalR();
            // Each event service is registered under its interface so other services can inject it
            // to push events; Configure maps the same implementation types to their paths.
            services.AddServerSentEvents<IDeviceListChangeSignal, DeviceListChangeSignal>();
            services.AddServerSentEvents<ISmartCardListChangeSignal, SmartCardListChangeSignal>();
            services.AddControllers().AddJsonOptions(x =>
            {
                // Property names are kept as they are declared
                x.JsonSerializerOptions.PropertyNamingPolicy = null;
                // Dictionary keys are also written unchanged.
                x.JsonSerializerOptions.DictionaryKeyPolicy = null;
            });
            

            // Registers EF Core's SQLite provider services, which the two contexts below use.
            services.AddEntityFrameworkSqlite();
            // The options lambdas run when a context's options are built, not here, so
            // GetConnection is called at that time: once per scope under AddDbContext's default
            // scoped options lifetime.
            services.AddDbContext<DefaultInfoContext>(builder => builder.UseSqlite(connection: dbSettings.DefaultInfoDb.GetConnection()));
            services.AddDbContext<UserInfoContext>(builder => builder.UseSqlite(connection: dbSettings.UserInfoDb.GetConnection()));
        }

        /// <summary>
        /// This method configure the request processing pipeline.
        /// </summary>
        /// <param name="appBuilder">
        /// The application builder.
        /// </param>
        /// <param name="appLifetime">
        /// The app lifetime.
        /// </param>
        /// <param name="loggerFactory">
        /// Logger factory.
        /// </param>
        /// <param name="logService">
        /// The service for diagnostic logs
        /// </param>
        /// <param name="logHandler">
        /// The provider of log information
        /// </param>
        /// <param name="readersService">
        /// The service for managing readers
        /// </param>
        /// <param name="featureReportsSender">
        /// Allows to register a handler for feature reports
        /// </param>
        public void Configure(IApplicationBuilder appBuilder, IHostApplicationLifetime appLifetime, ILoggerFactory loggerFactory,
            ILogService logService, ILogHandler logHandler, IReadersService readersService, IFeatureReportsSender featureReportsSender)
        {
            // Base, Log and Persistance must all be set, because Path.Combine throws
            // ArgumentNullException on a null part. Example: Base "Wb" with Log "Logs" gives
            // <ApplicationData>/Wb/Logs.
            var pathSettings = new Paths();
            ServerConfiguration.GetSection(PathSettingSection).Bind(pathSettings);

            string logDirectory, persistanceDataDirectory;

            logDirectory = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                pathSettings.Base, pathSettings.Log);
            persistanceDataDirectory = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                pathSettings.Base, pathSettings.Persistance);

            List<string> directoriesToCreate = new List<string>
                {
                    logDirectory, persistanceDataDirectory
                };

            // CreateDirectory also creates missing parent folders and does nothing when a folder
            // already exists, so repeated starts need no existence check.
            foreach (string dir in directoriesToCreate)
            {
                Directory.CreateDirectory(dir);
            }

            // Runs while the pipeline is being built, before the server takes requests, so the
            // user database schema is current before any controller uses it.
            this.PerformDbMigrations<UserInfoContext>(appBuilder);
            
            // Placed before UseRouting, so requests to the health check path are answered here
            // without reaching endpoint routing.
            appBuilder.UseHealthChecks(HealthCheckRoute);
            
            // UseRouting has to come before UseEndpoints, because it selects the endpoint that
            // UseEndpoints then runs.
            appBuilder.UseRouting();
            appBuilder.UseEndpoints(endpoints =>
            {
                // The SignalR hub, the two event streams and the attribute-routed controllers all
                // share this one endpoint table.
                endpoints.MapHub<ProgressNotificationHub>(ProgressNotificationHubRoute);
                endpoints.MapServerSentEvents<DeviceListChangeSignal>(DeviceStatusServerSendEventsPath);
                endpoints.MapServerSentEvents<SmartCardListChangeSignal>(SmartCardStatusServerSentEventsPath);
                endpoints.MapControllers();
            });

            // A settings file may point the EEM connector at another address (a test machine uses
            // 127.0.0.1); without the setting it keeps its default.
            var eemInterfaceAddress = ServerConfiguration[EemInterfaceAddressSetting];
            // The indexer returns null when the key is absent. A value that is not an absolute URI
            // makes the Uri constructor throw, which stops startup.
            if (eemInterfaceAddress != null)
            {
                // Resolved from the root provider, so the change reaches the singleton that every
                // other service receives.
                appBuilder.ApplicationServices.GetRequiredService<IApolloEemConnector>().ChangeEemAdress(new Uri(eemInterfaceAddress));
            }

            // Gives the singleton TextLogHandler registered in ConfigureServices to the Core log
            // service.
            logService.RegisterLogHandler(logHandler);
                       
            // Writes into the log directory created above. 104857600 bytes is 100 MiB (100 × 1024
            // × 1024); with 10 retained files, this sets the limits on log file size and count.
            loggerFactory.AddFile(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), pathSettings.Base, pathSettings.Log, "Workbench-{Date}.log"),
                fileSizeLimitBytes: 104857600L, retainedFileCountLimit: 10);

            RegisterApplicationLiftimeService(appLifetime);
            featureReportsSender.Initialize();
        }


        /// <summary>
        /// Register the application lifetimes that will be responsible for actions when the web application is shut down - without this code the web app wouldn't be shut down when tray app is  shut down
        /// </summary>
        /// <param name="appLifetime">
        /// the application lifetime 
        /// </param>
        private static void RegisterApplicationLiftimeService(IHostApplicationLifetime appLifetime)
        {
            // ApplicationStopped fires after the host has finished its graceful shutdown.
            var workbenchApplicationLifetime = appLifetime.ApplicationStopped;
            workbenchApplicationLifetime.Register(() =>
                {
                    // Cancels the token that Bootstraper passes to RunAsync. Environment.Exit(0)
                    // then ends the process with exit code 0, even if foreground threads are still
                    // running.
                    Bootstraper.HostCancellation.Cancel();
                    Environment.Exit(0);
                });
        }
        
        /// <summary>
        /// Register the system log providers
        /// </summary>
        /// <param name="serviceCollection">
        /// The ServiceCollection
        /// </param>
        private void RegisterSystemLogProviders(IServiceCollection serviceCollection)
        {
            // Every ISystemLogProvider registration is kept. Resolving
            // IEnumerable<ISystemLogProvider> yields them in registration order, while resolving a
            // single one yields the last added.
            serviceCollection.AddSingleton<ISystemLogProvider, SystemComponentsLogProvider>();
            serviceCollection.AddSingleton<ISystemLogProvider, DriverInformationLogProvider>();
            serviceCollection.AddSingleton<ISystemLogProvider, ReadersDiagnosticLogProvider>();

            // BuildServiceProvider builds a separate container from the registrations so far, so
            // the instance returned here is not the app's singleton. GetService returns null when
            // the type is not registered yet, which would make the next line throw.
            var appEnvironmentInformationProvider = serviceCollection.BuildServiceProvider().GetService<IAppEnvironmentInformationProvider>();

            if (appEnvironmentInformationProvider.IsWindows())
            {
                // Added only on Windows, and before GeneralInformationLogProvider, so the general
                // provider stays last in the enumeration.
                serviceCollection.AddSingleton<ISystemLogProvider, WindowsRegistryInformationLogProvider>();
            }

            serviceCollection.AddSingleton<ISystemLogProvider, GeneralInformationLogProvider>();
        }

        /// <summary>
        /// Performs DB migration.
        /// Have to perform it manually, this can be changed by using code based migrations - automatic code first migration.
        /// </summary>
        /// <typeparam name="T">Type of db context   </typeparam>
        /// <param name="app">the ApplicationBuilder instance</param>
        private void PerformDbMigrations<T>(IApplicationBuilder app)
            where T: DbContext, IMigratable
        {
            // DbContexts are registered as scoped, so resolving one outside a request needs its
            // own scope; disposing the scope at the end releases the context.
            using (var serviceScope = app.ApplicationServices.GetService<IServiceScopeFactory>().CreateScope())
            using (var context = serviceScope.ServiceProvider.GetRequiredService<T>())
            {
                // Migrate creates the database when it is missing and applies any pending
                // migrations of T, blocking until it is done.
                context.Database.Migrate();
            }
        }
    }
}
