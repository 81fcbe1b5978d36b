/*
 * Starts the web download through reflection and records the progress and completion events raised
 * on the IxmeRel manager. The assertions read the captured values as soon as StartWebDownload
 * returns, so the test relies on that call returning only after completion. The handlers are
 * removed in finally because the manager is shared.
 */
using System;
using System.Collections.Generic;
using DorriLia;
using MeltaLor;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    public class WebDownloadTests
    {
        // The web download runs its stages (about 19 s), fills the four file lists and ends with a successful completion.
        [Fact]
        public void DownloadFillsTheFourFileListsAndCompletes()
        {
            // Each progress event overwrites last, so only the final event's file lists are
            // checked.
            WebUpdateEventArgs last = null;
            GlobalEnumerations.WebUpdateCompleteReturnCodes? done = null;
            EventHandler<WebUpdateEventArgs> progress = (s, e) => last = e;
            EventHandler<WebUpdateCompleteEventArgs> complete = (s, e) => done = e.Status;
            IxmeRel.GetManager().WebUpdateEvent += progress;
            IxmeRel.GetManager().WebUpdateCompleteEvent += complete;
            try
            {
                // WebDownloadInterface is looked up by its full name in IxmeRel's assembly, and
                // its static GetManager is invoked with no arguments.
                object download = typeof(IxmeRel).Assembly.GetType("DorriLia.WebDownloadInterface").GetMethod("GetManager").Invoke(null, null);
                download.GetType().GetMethod("StartWebDownload").Invoke(download, null);
            }
            finally
            {
                IxmeRel.GetManager().WebUpdateEvent -= progress;
                IxmeRel.GetManager().WebUpdateCompleteEvent -= complete;
            }

            Assert.Equal(GlobalEnumerations.WebUpdateCompleteReturnCodes.WebUpdateCompleteReturnCode_Success, done);
            Assert.Equal(new List<string> { "Up Plugin 1", "Up Plugin 2", "Up Plugin 3", "Up Plugin 4" }, last.DonwloadedFiles[GlobalEnumerations.WebUpdateFileTypes.WebUpdateFileType_PluginUpdate]);
            // Index 3 is the fourth entry, the last of the four each list is expected to hold.
            Assert.Equal("New Plugin 4", last.DonwloadedFiles[GlobalEnumerations.WebUpdateFileTypes.WebUpdateFileType_NewPlugin][3]);
            Assert.Equal("Language Pack For English Version 4", last.DonwloadedFiles[GlobalEnumerations.WebUpdateFileTypes.WebUpdateFileType_LanguagePackUpdate][3]);
            Assert.Equal("App Update 4", last.DonwloadedFiles[GlobalEnumerations.WebUpdateFileTypes.WebUpdateFileType_AppUpdate][3]);
        }
    }
}
