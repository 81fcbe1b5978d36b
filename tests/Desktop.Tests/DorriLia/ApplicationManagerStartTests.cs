using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using DorriLia;
using NGVendor;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    // The program's start (032 App_Startup) calls ApplicationManager.Init. The manager's constructor doesn't run under
    // Mono (its report fields hold WPF types), so Init runs on the manager with its settings, as the instance GetManager
    // hands out (DSLManager asks for it), in a domain of its own, as Init fills the process's singletons.
    public class ApplicationManagerStartTests
    {
        [Fact]
        public void InitRunsThroughItsStatements()
        {
            string appConfig = Paths.ApplicationData + "\\AppConfig.xml";   // the user's copy the settings write on first run
            bool existed = File.Exists(appConfig);
            AppDomain start = AppDomain.CreateDomain("start", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                start.DoCallBack(Init);
            }
            finally
            {
                AppDomain.Unload(start);
                if (!existed)
                {
                    File.Delete(appConfig);
                }
            }
        }

        private static void Init()
        {
            var manager = (ApplicationManager)FormatterServices.GetUninitializedObject(typeof(ApplicationManager));
            typeof(ApplicationManager).GetField("_AppResource", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, ApplicationResource.GetManager());
            typeof(ApplicationManager).GetField("_AppManager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, manager);
            manager.Init();
        }
    }
}
