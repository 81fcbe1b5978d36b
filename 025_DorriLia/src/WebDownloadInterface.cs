/*
 * Runs a web update and reports its progress through the IxmeRel dispatcher. StartWebDownload
 * builds one WebUpdateEventArgs and sets stage progress on it. It then raises that object
 * repeatedly with fixed Thread.Sleep pauses, fills its downloaded-file lists, raises it once more,
 * and finally raises a completion event with the Success code. The class is a lazily created
 * singleton reached through GetManager.
 */
using MeltaLor;
using System.Collections.Concurrent;
using System;
using System.Windows.Threading;
using static MeltaLor.GlobalEnumerations;
namespace DorriLia
{
    class WebDownloadInterface
    {

        /// <summary>
        /// Single shared instance, created on the first GetManager call and reused for every call
        /// after that.
        /// </summary>
        static WebDownloadInterface _instance;

        public static WebDownloadInterface GetManager()
        {
            if (_instance == null)
            {
                _instance = new WebDownloadInterface();
            }

            return _instance;
        }

        /// <summary>
        /// Private, so instances can only come from GetManager.
        /// </summary>
        WebDownloadInterface()
        { 
        }

        /// <summary>
        /// Runs synchronously and blocks the caller for about 19 seconds: seven 1-second sleeps,
        /// 100 sleeps of 100 ms in the loop, then two more 1-second sleeps.
        /// </summary>
        public void StartWebDownload()
        {
            // One args object is reused for every raise, so each subscriber receives the same
            // instance and sees whatever state it holds at that moment, including changes made
            // after the raise.
            WebUpdateEventArgs downloadStatus = new WebUpdateEventArgs();
            IxmeRel garnoroEventDispatcher = IxmeRel.GetManager();
            downloadStatus.UpdateProgress(WebUpdateStages.WebUpdateStage_Connecting, 0);
            // The first raise comes after only the Connecting 0 update; the five UpdateProgress
            // calls that follow run back to back with no raise between them.
            garnoroEventDispatcher.WebUpdateEventRaiser(downloadStatus);
            downloadStatus.UpdateProgress(WebUpdateStages.WebUpdateStage_Connecting, 100);
            downloadStatus.UpdateProgress(WebUpdateStages.WebUpdateStage_Downloading, 0);
            downloadStatus.UpdateProgress(WebUpdateStages.WebUpdateStage_Verifying, 0);
            downloadStatus.UpdateProgress(WebUpdateStages.WebUpdateStage_Downloading, 100);
            downloadStatus.UpdateProgress(WebUpdateStages.WebUpdateStage_Installing, 0);

            System.Threading.Thread.Sleep(1000);
            garnoroEventDispatcher.WebUpdateEventRaiser(downloadStatus);
            System.Threading.Thread.Sleep(1000);
            garnoroEventDispatcher.WebUpdateEventRaiser(downloadStatus);
            System.Threading.Thread.Sleep(1000);
            garnoroEventDispatcher.WebUpdateEventRaiser(downloadStatus);
            System.Threading.Thread.Sleep(1000);
            garnoroEventDispatcher.WebUpdateEventRaiser(downloadStatus);
            System.Threading.Thread.Sleep(1000);
            garnoroEventDispatcher.WebUpdateEventRaiser(downloadStatus);
            System.Threading.Thread.Sleep(1000);
            garnoroEventDispatcher.WebUpdateEventRaiser(downloadStatus);
            System.Threading.Thread.Sleep(1000);

            // Raises the unchanged args object 100 times, 100 ms apart, which takes about 10
            // seconds in all.
            for (int i = 0; i < 100; i++)
            {
                garnoroEventDispatcher.WebUpdateEventRaiser(downloadStatus);
                System.Threading.Thread.Sleep(100);
            }
            garnoroEventDispatcher.WebUpdateEventRaiser(downloadStatus);
            System.Threading.Thread.Sleep(1000);

            // Four names go into each of the four file-type lists before the next raise, so that
            // raise carries 16 added entries.
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_PluginUpdate].Add("Up Plugin 1");
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_PluginUpdate].Add("Up Plugin 2");
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_PluginUpdate].Add("Up Plugin 3");
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_PluginUpdate].Add("Up Plugin 4");

            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_NewPlugin].Add("New Plugin 1");
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_NewPlugin].Add("New Plugin 2");
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_NewPlugin].Add("New Plugin 3");
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_NewPlugin].Add("New Plugin 4");

            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_LanguagePackUpdate].Add("Language Pack For English Version 1");
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_LanguagePackUpdate].Add("Language Pack For English Version 2");
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_LanguagePackUpdate].Add("Language Pack For English Version 3");
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_LanguagePackUpdate].Add("Language Pack For English Version 4");

            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_AppUpdate].Add("App Update 1");
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_AppUpdate].Add("App Update 2");
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_AppUpdate].Add("App Update 3");
            downloadStatus.DonwloadedFiles[WebUpdateFileTypes.WebUpdateFileType_AppUpdate].Add("App Update 4");
            garnoroEventDispatcher.WebUpdateEventRaiser(downloadStatus);
            System.Threading.Thread.Sleep(1000);
            // The completion code is fixed to Success here, and the event fires only after the
            // final 1-second pause.
            IxmeRel.GetManager().WebUpdateCompleteEventRaiser(new WebUpdateCompleteEventArgs(WebUpdateCompleteReturnCodes.WebUpdateCompleteReturnCode_Success));
        }
    }
}
