/*
 * Downloads a list of web addresses over HTTP into files, either at caller-given target paths or
 * in the manager's temporary folder, and reports start, progress, cancel, failure and end through
 * events on a shared manager object. dwDownloadList probes each address with a HEAD request and
 * drops the ones that fail, together with their targets. It then either sums the Content-Length of
 * every address or takes a caller-given total, and calls dwDownloadURL once per item; that method
 * in turn calls DownloadFromURL to stream the body to disk. The byte counts, the progress
 * percentage, the start time and a per-item failure flag live in fields that these methods read
 * and write in turn. Cancel is polled through Wmgr.CancelDownload between items and inside the
 * byte loop. The classes after DownloadItems are read-only carriers for the values passed with
 * those events.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Collections.Generic;

namespace NGWebServiceManager
{
    /// <summary>
    /// Holds the state of one list download. The caller sets the internal members before
    /// dwDownloadList runs, and the private fields carry byte counts, progress and the failure flag
    /// from one method to the next. Every path dereferences Wmgr, so it must be assigned first.
    /// </summary>
    internal class DownloadItems
    {
        #region Constants
        /// <summary>
        /// Top of the progress scale. The byte loop raises events only below this value, and
        /// dwDownloadList sends this value itself once the whole list has finished.
        /// </summary>
        private const int HUNDRED = 100;
        /// <summary>
        /// Turns milliseconds into seconds in CalculateEstimatedTime.
        /// </summary>
        private const int THOUSAND = 1000;
        /// <summary>
        /// Estimate, in seconds, sent with the progress events raised before any bytes have
        /// arrived.
        /// </summary>
        private const int DEFAULT_ESTIMATED_TIME = 10;
        /// <summary>
        /// Read buffer size in bytes (100 KiB). The byte loop also flushes and checks for cancel
        /// each time a file's running byte count crosses a multiple of this value.
        /// </summary>
        private const int DOWNLOAD_CHUNK_SIZE = 102400;
        /// <summary>
        /// Divisor that sets how many scanned addresses make up one progress step during the size
        /// scan.
        /// </summary>
        private const int FOUR = 4;
        /// <summary>
        /// Divisor of the scanned package size that gives the byte step used as the progress
        /// threshold during download.
        /// </summary>
        private const int NINTY_FOUR = 94;
        /// <summary>
        /// Floor for progress after the size scan. When sizes were scanned, it is also the offset
        /// added to the byte percentage, so the download phase starts above the scan's share.
        /// </summary>
        private const int FIVE = 5;
        #endregion

        #region Internal Members
        /// <summary>
        /// Shared manager that supplies credentials, the thread key, the cancel flag, the
        /// in-progress flags, the temporary folder, the events and the logger.
        /// </summary>
        internal WebServiceManager Wmgr;
        /// <summary>
        /// Addresses to fetch. dwDownloadList removes unreachable entries from this same list
        /// instance.
        /// </summary>
        internal System.Collections.Generic.List<string> UrlList;
        /// <summary>
        /// Target file paths matched to UrlList by index. They are read only when IsTargetUrLsGiven
        /// is true.
        /// </summary>
        internal List<string> TargetUrlList;
        internal bool IsTargetUrLsGiven;
        /// <summary>
        /// Total byte count given by the caller. It is used as the package size, and no scan runs,
        /// when IsPackageSizeGiven is true.
        /// </summary>
        internal long ListSize;
        internal bool IsPackageSizeGiven;
        /// <summary>
        /// Addresses that are actually downloaded. DownloadFromURL uses the item number as an index
        /// into ValidTargetUrlList, so this list and that one must stay aligned.
        /// </summary>
        internal List<string> ValidUrlList;
        internal List<string> ValidTargetUrlList;
        internal int DownloadingItemNumber;
        #endregion

        #region Fields
        /// <summary>
        /// Bytes written across all items of the list, not reset between items. It drives the
        /// percentage.
        /// </summary>
        private long _completedSize = 0;
        /// <summary>
        /// Current progress on a 0 to 100 scale, shared by the scan, the byte loop and
        /// CalculateEstimatedTime.
        /// </summary>
        private int _progressCount;
        /// <summary>
        /// Taken just before the first item downloads. The time estimate measures elapsed time from
        /// this point.
        /// </summary>
        private DateTime _startTime;
        /// <summary>
        /// Total expected bytes, either summed from Content-Length during the scan or copied from
        /// ListSize.
        /// </summary>
        private long _packageSize;
        private System.Collections.Generic.List<int> _removelist = new System.Collections.Generic.List<int>();
        /// <summary>
        /// Number of scanned addresses per progress step, at least 1.
        /// </summary>
        private int _fileBlockSize;
        /// <summary>
        /// Bytes per progress step. The byte loop raises a new event once _completedSize passes
        /// this value times the current progress.
        /// </summary>
        private long _downloadBlockSize;
        /// <summary>
        /// Index of the item being downloaded. After the loop it equals the number of items
        /// handled.
        /// </summary>
        private int _itemNumber;
        /// <summary>
        /// Cancel is reported only while this is false. Each method tests it before raising
        /// CANCELED.
        /// </summary>
        private bool _isCancelHandled = false;
        /// <summary>
        /// Set when the current item failed and its FAILURE was already reported.
        /// </summary>
        private bool _itemFailed = false;
        #endregion

        public System.Net.ICredentials Credentials { get; set; }

        #region Constructor
        internal DownloadItems()
        {
        }
        #endregion

        #region Download List to Single URL
        /// <summary>
        /// Download the url list
        /// </summary>
        public void dwDownloadList()
        {

            // Runs the list in three phases: probe and prune the addresses, size the package, then
            // download item by item. An exception that escapes these phases lands in the catch
            // below, which clears both in-progress flags and reports FAILURE with the exception
            // message.
            try
            {
                #region Progress level one initialisation and usage in Main Form

                long totalsize = 0;
                // Set before START so that handlers already see the list as running.
                Wmgr.IsDownloadListInProgress = true;

                // The invalid list travels with every list event. The event args keep the
                // reference rather than a copy, so handlers read whatever the list holds at the
                // time they look.
                DownLoadListEventArgs Down1Args = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.START, invalidURLs);
                Wmgr.OnRaiseDownLoadListEvent(Down1Args);

                //Create list of valid list
                ValidUrlList = new List<string>();
                ValidTargetUrlList = new List<string>();

                //Remove all the in valid url's from current url list
                foreach (string url in UrlList)
                {
                    // isURLExists sends a HEAD request. Any answer other than 200, and any thrown
                    // error, marks the address invalid. A duplicate address is probed each time
                    // and can be added more than once.
                    if (!isURLExists(url))
                    {
                        invalidURLs.Add(url);
                    }
                }

                // The target of each failed address is dropped as well, so both lists stay aligned.
                if (IsTargetUrLsGiven)
                {
                    List<string> keptTargets = new List<string>();
                    // This must run before RemoveAll below, because k pairs UrlList and
                    // TargetUrlList in their original positions. Example: addresses A, B, C with B
                    // invalid keep targets 0 and 2.
                    for (int k = 0; k < UrlList.Count; k++)
                    {
                        if (!IsInvalidUrl(UrlList[k]))
                        {
                            keptTargets.Add(TargetUrlList[k]);
                        }
                    }
                    TargetUrlList = keptTargets;
                }

                // Drops every entry equal to an invalid address, duplicates included, which leaves
                // UrlList in step with the rebuilt TargetUrlList.
                UrlList.RemoveAll(IsInvalidUrl);
                
                // Counts scanned addresses and also indexes TargetUrlList while targets are
                // copied.
                int count = 0;

                // With nothing left to fetch, the list ends at once. END is raised, not FAILURE,
                // and the run is logged as failed.
                if (UrlList.Count == 0)
                {
                    Wmgr.IsDownloadUrlInProgress = false;
                    Wmgr.IsDownloadListInProgress = false;

                    DownLoadListEventArgs DwnListArgs = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.END, invalidURLs);
                    Wmgr.OnRaiseDownLoadListEvent(DwnListArgs);

                    Wmgr.Log(WebServiceManagerResource.Failed + WebServiceManagerResource.Colon + WebServiceManagerResource.dwDownloadList);
                    Wmgr.logger.Error(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.dwDownloadList) + WebServiceManagerResource.EmptyUrlList);
                    return;
                }

                // Reset for each run so the first progress event starts at item 0, 0 percent and 0
                // bytes.
                _itemNumber = 0;
                _progressCount = 0;
                _completedSize = 0;
                
                //raise progressbar 1 with 0
                DownloadListProgressEventArgs DwnListProgArgs = new DownloadListProgressEventArgs(Wmgr.ThreadKey,_itemNumber, _progressCount, _packageSize, _completedSize, DEFAULT_ESTIMATED_TIME);
                Wmgr.OnRaiseDownloadListProgressEvent(DwnListProgArgs);
                
                // Without a caller-given size, every address is sized with a HEAD request before
                // any download starts.
                if(!IsPackageSizeGiven)
                {
                    // Example: 10 addresses give a step of 2, so a progress event follows every
                    // second scanned address. 3 addresses give 0, which is raised to 1 below.
                    _fileBlockSize = UrlList.Count / FOUR;

                    if (_fileBlockSize == 0)
                    {
                        _fileBlockSize = 1;
                    }

                    #region Scan the items
                    //Scan all items before actually downloading, to get the volume and create target folder structure
                    foreach (string url in UrlList)
                    {
                        //Get size of Web Item in url
                        totalsize = GetDownloadSize(url);

                        //Break if Cancel button pressed
                        if (Wmgr.CancelDownload)
                        {
                            // Cancel is tested after each size request, so the scan stops before
                            // the next address is requested.
                            if (!_isCancelHandled)
                            {
                                Wmgr.IsDownloadUrlInProgress = false;
                                Wmgr.IsDownloadListInProgress = false;

                                DownLoadListEventArgs DwnListArgs = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.CANCELED, invalidURLs);
                                Wmgr.OnRaiseDownLoadListEvent(DwnListArgs);

                                Wmgr.Log(WebServiceManagerResource.Canceled + WebServiceManagerResource.Colon + WebServiceManagerResource.DownloadFromURL);
                                Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.dwDownloadList) + WebServiceManagerResource.DownloadCancelled);
                            }

                            return;
                        }

                        //Stop if the size of the item could not be read
                        if (0 > totalsize)
                        {
                            // GetDownloadSize returns -1 when its request throws or when the
                            // response carries no length. A single unsized address therefore fails
                            // the whole list, while a size of zero is accepted.
                            Wmgr.IsDownloadUrlInProgress = false;
                            Wmgr.IsDownloadListInProgress = false;

                            ErrorEventArgs ErrArgs = new ErrorEventArgs(Wmgr.ThreadKey, WebServiceManagerResource.CanNotProcessUrlList);
                            Wmgr.OnErrorEvent(ErrArgs);

                            DownLoadListEventArgs DwnListArgs = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.FAILURE, invalidURLs);
                            Wmgr.OnRaiseDownLoadListEvent(DwnListArgs);
                            return;
                        }
                        else
                        {
                            // Valid addresses and their targets are appended together, so both
                            // lists share indexes.
                            ValidUrlList.Add(url);
                            if (IsTargetUrLsGiven)
                            {
                                ValidTargetUrlList.Add(TargetUrlList[count]);
                            }

                            _packageSize += totalsize;
                            count++;
                            // Example with a step of 2: counts 2, 4 and 6 each add one to
                            // _progressCount and raise a progress event.
                            if (0 == count % _fileBlockSize)
                            {
                                _progressCount++;
                                DownloadListProgressEventArgs DwnListProgArgs1 = new DownloadListProgressEventArgs(Wmgr.ThreadKey, _itemNumber, _progressCount, _packageSize, _completedSize, DEFAULT_ESTIMATED_TIME);
                                Wmgr.OnRaiseDownloadListProgressEvent(DwnListProgArgs1);
                                Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.dwDownloadList) + WebServiceManagerResource.ProgressIncremented);
                            }
                        }

                    }

                    // Compares the scanned list with the pruned input. On a mismatch the list
                    // raises an error event and reports FAILURE.
                    if (UrlList.Count != ValidUrlList.Count)
                    {
                        Wmgr.IsDownloadUrlInProgress = false;
                        Wmgr.IsDownloadListInProgress = false;

                        ErrorEventArgs ErrArgs = new ErrorEventArgs(Wmgr.ThreadKey, WebServiceManagerResource.InvalidUrls);
                        Wmgr.OnErrorEvent(ErrArgs);

                        DownLoadListEventArgs DwnListArgs = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.FAILURE, invalidURLs);
                        Wmgr.OnRaiseDownLoadListEvent(DwnListArgs);

                        Wmgr.Log(WebServiceManagerResource.Failed + WebServiceManagerResource.Colon + WebServiceManagerResource.dwDownloadList);
                        Wmgr.logger.Error(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.dwDownloadList) + WebServiceManagerResource.DownloadIsNotInProgress);
                        return;
                    }

                // One more step closes the scan, and a small result is lifted to the floor of 5.
                // Example: 3 addresses give three steps, this increment makes 4, and the floor
                // then makes it 5.
                _progressCount ++;

                if (_progressCount < FIVE)
                {
                _progressCount = FIVE;
                 }
                
                //raise progressbar 0
                DownloadListProgressEventArgs DownloadListProgressArgs = new DownloadListProgressEventArgs(Wmgr.ThreadKey, _itemNumber, _progressCount, _packageSize, _completedSize, DEFAULT_ESTIMATED_TIME);
                Wmgr.OnRaiseDownloadListProgressEvent(DownloadListProgressArgs);
                
                //Divide the size of whole package in to 94 parts
                _downloadBlockSize = _packageSize / NINTY_FOUR;

                //If size is less than 94 then add 1 to avoid divide by zero exception and same for valid target url
                if (0 == _downloadBlockSize)
                {
                    if (IsTargetUrLsGiven && ValidTargetUrlList.Count < ValidUrlList.Count)
                    {
                        ValidTargetUrlList.Add(TargetUrlList[count]);
                    }
                    // Example: a 50-byte package gives 50 / 94 = 0, so the step becomes 1 byte.
                    _downloadBlockSize = 1;
                }
                #endregion
            }
            else//when package size is given by the user
            {
                // With a given size, the addresses are not sized. All remaining ones are copied in
                // order, together with their targets.
                count = 0;
                foreach (string url in UrlList)
                {
                    ValidUrlList.Add(url);
                    if (IsTargetUrLsGiven)
                    {
                        ValidTargetUrlList.Add(TargetUrlList[count++]);
                    }
                }
                // Example: a ListSize of 1,000,000 gives a step of 10,000 bytes. A ListSize below
                // 100 gives a step of 0, so every read raises a progress event. A ListSize of 0
                // makes the percentage division throw, which ends that item in FAILURE.
                _packageSize = ListSize;
                _downloadBlockSize = _packageSize / HUNDRED;
            }
                #endregion

                // The start time is taken after the scan, so the estimate covers download time
                // only.
                _startTime = DateTime.Now;


                #region Copy all directories and files to target
                //Start copying all file's using foreach
                foreach (string url in ValidUrlList)
                {
                    // Each call raises its own Start and End item events. The item number passed
                    // here indexes ValidTargetUrlList inside DownloadFromURL.
                    dwDownloadURL(url, _itemNumber);
                    _itemNumber++;

                    // A failed item has already reported FAILURE, so the list stops here.
                    if (_itemFailed)
                    {
                        return;
                    }

                    //Break if Cancel button pressed
                    if (Wmgr.CancelDownload)
                    {
                        // Stops the loop before the next item when cancel was requested during or
                        // after the current one.
                        if (!_isCancelHandled)
                        {
                            Wmgr.IsDownloadUrlInProgress = false;
                            Wmgr.IsDownloadListInProgress = false;

                            DownLoadListEventArgs DwnListArgs = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.CANCELED, invalidURLs);
                            Wmgr.OnRaiseDownLoadListEvent(DwnListArgs);

                            Wmgr.Log(WebServiceManagerResource.Canceled + WebServiceManagerResource.Colon + WebServiceManagerResource.DownloadFromURL);
                            Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.dwDownloadList) + WebServiceManagerResource.DownloadCancelled);
                        }

                        return;
                    }
                }
                #endregion

                #region End Event Handling

                //Set progressbar 1 to 100% and raise event in Before value 100
                Wmgr.IsDownloadListInProgress = false;

                // The final progress is sent at 100, with completed bytes equal to the package
                // size, because the byte loop never raises values of 100 or more. The item number
                // is that of the last item handled.
                DownloadListProgressEventArgs DownloadListProgressArgs1 = new DownloadListProgressEventArgs(Wmgr.ThreadKey, _itemNumber - 1, HUNDRED, _packageSize, _packageSize, DEFAULT_ESTIMATED_TIME);
                Wmgr.OnRaiseDownloadListProgressEvent(DownloadListProgressArgs1);

                // END is reached only after every item has returned without a failure flag or a
                // cancel.
                DownLoadListEventArgs DownArgs = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.END, invalidURLs);
                Wmgr.OnRaiseDownLoadListEvent(DownArgs);

                #endregion
            }
            catch (Exception exMain)
            {
                // Errors inside the item methods are caught there, so this catch handles errors
                // raised by the list steps themselves. It clears both flags and raises FAILURE.
                Wmgr.IsDownloadUrlInProgress = false;
                Wmgr.IsDownloadListInProgress = false;
      
                ErrorEventArgs ErrArgs = new ErrorEventArgs(Wmgr.ThreadKey, exMain.Message);
                Wmgr.OnErrorEvent(ErrArgs);

                DownLoadListEventArgs DownList = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.FAILURE, invalidURLs);
                Wmgr.OnRaiseDownLoadListEvent(DownList);

                Wmgr.Log(WebServiceManagerResource.Exception + WebServiceManagerResource.Colon + exMain.Message);
                Wmgr.logger.Error(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.dwDownloadList) + WebServiceManagerResource.Exception + WebServiceManagerResource.Colon + exMain.Message);
            }
        }

        /// <summary>
        /// Addresses that failed the probe. This list is shared by reference with every list event
        /// raised by this instance.
        /// </summary>
        private System.Collections.Generic.List<string> invalidURLs = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Used as the RemoveAll predicate. The comparison is ordinal string equality, so addresses
        /// that differ only in case or in a trailing slash count as different.
        /// </summary>
        private bool IsInvalidUrl(string url)
        {
            foreach (string item in invalidURLs)
            {
                if(url == item)
                {
                    return true;
                }
            }
            return false;
        }

       
        /// <summary>
        /// Is URL exits
        /// </summary>
        /// <param name="url">URL</param>
        public bool isURLExists(string url)
        {
            // A HEAD request with the manager's credentials asks for the status only and transfers
            // no body.
            System.Net.WebRequest webRequest = System.Net.WebRequest.Create(url);
            webRequest.Credentials = Wmgr.Credentials;
            webRequest.Method = "HEAD";

            try
            {
                // The cast needs an HTTP response. A response for another scheme fails the cast
                // and lands in the catch, which returns false.
                using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)webRequest.GetResponse())
                {
                    // Only a 200 status counts. Other success codes such as 204 return false, and
                    // error statuses throw from GetResponse and return false from the catch.
                    if (response.StatusCode.ToString() == "OK")
                        return true;

                    return false;
                }
            }

            catch
            {
                // Every failure, whether network or cast, is reported as an address that does not
                // exist.
                return false;
            }
        }


        #endregion

        #region Download URL to Single Folder and to single URL
        /// <summary>
        /// Download the url to single folder
        /// </summary>
        public void dwDownloadURL(string url, int itemNumber)
        {
            // Wraps one item: it tests for cancel, raises Start, streams the file, and then either
            // stops after a failure or cancel or raises End. The null test on ValidUrlList below
            // lets it run outside a list run.
            try
            {
                // Marked running before any event, so handlers see an active item.
                Wmgr.IsDownloadUrlInProgress = true;
                // Cleared here so that a failure left over from the previous item does not stop
                // this one.
                _itemFailed = false;

                //Cancel the download if flag is set ot true
                if (Wmgr.CancelDownload)
                {
                    // A cancel requested before the item starts skips the item without Start or
                    // End events.
                    if (!_isCancelHandled)
                    {
                        Wmgr.IsDownloadUrlInProgress = false;
                        Wmgr.IsDownloadListInProgress = false;

                        DownLoadListEventArgs DownListcancelArgs = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.CANCELED, invalidURLs);
                        Wmgr.OnRaiseDownLoadListEvent(DownListcancelArgs);

                        Wmgr.Log(WebServiceManagerResource.Canceled + WebServiceManagerResource.Colon + WebServiceManagerResource.DownloadFromURL);
                        Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.dwDownloadURL) + WebServiceManagerResource.DownloadCancelled);
                    }

                    return;
                }

                // Start is raised only after cancel has been ruled out.
                DownloadWebItemEventArgs Down2Args = new DownloadWebItemEventArgs(Wmgr.ThreadKey, WebServiceManagerResource.Start);
                Wmgr.OnRaiseDownloadWebItemEvent(Down2Args);

                //Proceed with the Download
                DownloadFromURL(url, itemNumber);

                // A failed item has already reported FAILURE, so no End event follows.
                if (_itemFailed)
                {
                    return;
                }

                //Cancel the download if flag is set if true it is
                if (Wmgr.CancelDownload)
                {
                    // A cancel inside DownloadFromURL returns normally, so it is detected here and
                    // End is not raised.
                    if (!_isCancelHandled)
                    {
                        Wmgr.IsDownloadUrlInProgress = false;
                        Wmgr.IsDownloadListInProgress = false;
                        DownLoadListEventArgs DownList = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.CANCELED, invalidURLs);
                        Wmgr.OnRaiseDownLoadListEvent(DownList);
                        Wmgr.Log(WebServiceManagerResource.Canceled + WebServiceManagerResource.Colon + WebServiceManagerResource.DownloadFromURL);
                        Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.dwDownloadURL) + WebServiceManagerResource.DownloadCancelled);
                    }

                    return;
                }


                DownloadWebItemEventArgs Down1Args = new DownloadWebItemEventArgs(Wmgr.ThreadKey, WebServiceManagerResource.End);
                Wmgr.OnRaiseDownloadWebItemEvent(Down1Args);

                // Example: with 3 valid items, item 2 satisfies 2 >= 2 and clears the list flag,
                // while items 0 and 1 leave it set.
                if (null == ValidUrlList || itemNumber >= ValidUrlList.Count - 1)
                {
                    Wmgr.IsDownloadListInProgress = false;
                }
                Wmgr.IsDownloadUrlInProgress = false;
                Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.dwDownloadURL) + WebServiceManagerResource.DownloadCompleted);
            }
            catch (Exception ex)
            {
                // DownloadFromURL catches its own errors, so this catch handles failures in the
                // steps around that call. It does not set _itemFailed, so the list loop goes on to
                // the next item afterwards.
                Wmgr.IsDownloadUrlInProgress = false;
                Wmgr.IsDownloadListInProgress = false;

                ErrorEventArgs ErrArgs= new ErrorEventArgs(Wmgr.ThreadKey, ex.Message);
                Wmgr.OnErrorEvent(ErrArgs);

                DownLoadListEventArgs DownArgs = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.FAILURE, invalidURLs);
                Wmgr.OnRaiseDownLoadListEvent(DownArgs);

                Wmgr.Log(WebServiceManagerResource.Exception + WebServiceManagerResource.Colon + ex.Message);
                Wmgr.logger.Error(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.dwDownloadURL) + WebServiceManagerResource.Exception + WebServiceManagerResource.Colon + ex.Message);
            }
        }

        /// <summary>
        /// Download the file from URL to network target path
        /// </summary>
        private void DownloadFromURL(string url, int itemNumber)
        {
            // Copies one address to a file. It opens a response, picks the target path, streams
            // the body in chunks while updating the shared progress, and reports FAILURE itself
            // before setting _itemFailed. The finally block closes the writer, the stream and the
            // response on every exit.
            Stream stream = null;
            long count = 0;
            // One chunk-sized buffer is reused for every read of this file.
            byte[] buffer = new Byte[DOWNLOAD_CHUNK_SIZE];
            HttpWebResponse response = null;

            // Stays at the default until the first progress event computes a new estimate.
            double estimatedtime = DEFAULT_ESTIMATED_TIME;

            FileStream writer = null;

            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Credentials = Wmgr.Credentials;
                // Bypassing the cache makes the request go to the server rather than being
                // answered from a stored copy.
                RequestCachePolicy cachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache);
                webRequest.CachePolicy = cachePolicy;
                // This response is kept only so it can be closed later. The body is read from the
                // separate request that WebClient opens below.
                response = (HttpWebResponse)webRequest.GetResponse();
                webRequest.Method = WebServiceManagerResource.GET;
                Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.DownloadFromURL) + WebServiceManagerResource.CalledWebRequest);


                using (WebClient client = new System.Net.WebClient())
                {
                    client.Credentials = Wmgr.Credentials;
                    //Download the file and store in stream object
                    stream = client.OpenRead(url);

                    Uri uri = new Uri(url);
                    // The last segment of the address supplies the file name when no target is
                    // given.
                    string[] urlSegments = uri.Segments;


                    //If target url is given, create the file in target path, if not create in temp folder
                    if (IsTargetUrLsGiven)
                    {
                        Uri targetUri = new Uri(ValidTargetUrlList[itemNumber]);
                        // The folder is the target path minus its last segment and the separator
                        // before it. Example: target C:\out\a\b.bin has last segment b.bin (5
                        // characters), so 6 characters are removed, leaving C:\out\a.
                        DirectoryInfo directoryInfo = new DirectoryInfo(ValidTargetUrlList[itemNumber].Remove(ValidTargetUrlList[itemNumber].Length - targetUri.Segments[targetUri.Segments.Length - 1].Length - 1));
                        try
                        {
                            // A missing folder is created first, together with any missing
                            // parents. FileMode.Create replaces an existing file.
                            if (directoryInfo.Exists)
                            {
                                writer = new FileStream(ValidTargetUrlList[itemNumber], FileMode.Create, FileAccess.Write,FileShare.Write);
                            }
                            else
                            {
                                directoryInfo.Create();
                                writer = new FileStream(ValidTargetUrlList[itemNumber], FileMode.Create, FileAccess.Write, FileShare.Write);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A folder or file error is reported here directly and _itemFailed is
                            // set, so dwDownloadURL and dwDownloadList return without raising
                            // further events. The finally block still closes the stream and the
                            // response.
                            Wmgr.IsDownloadUrlInProgress = false;
                            Wmgr.IsDownloadListInProgress = false;
                            ErrorEventArgs ErrArgs = new ErrorEventArgs(Wmgr.ThreadKey, ex.Message);
                            Wmgr.OnErrorEvent(ErrArgs);

                            DownLoadListEventArgs DownList1 = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.FAILURE, invalidURLs);
                            Wmgr.OnRaiseDownLoadListEvent(DownList1);
                            Wmgr.Log(WebServiceManagerResource.Exception + WebServiceManagerResource.Colon + ex.Message);
                            Wmgr.logger.Error(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.DownloadFromURL) + WebServiceManagerResource.Exception + WebServiceManagerResource.Colon + ex.Message);
                            _itemFailed = true;
                            return;
                        }
                    }
                    else
                    {
                        // The last segment is unescaped and then reduced to a bare file name.
                        // Example: report%20v2.pdf becomes report v2.pdf. An address ending in /
                        // leaves an empty name, which is rejected.
                        string fileName = Path.GetFileName(System.Uri.UnescapeDataString(urlSegments[urlSegments.Length - 1]));
                        if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
                        {
                            // The exception goes to the outer catch, which reports FAILURE and
                            // sets _itemFailed.
                            throw new ArgumentException(WebServiceManagerResource.Invalidtargetgiven);
                        }
                        // The file goes into the manager's temporary folder, and an existing file
                        // of the same name is replaced.
                        writer = new FileStream(Wmgr.TempDownloadFolder + WebServiceManagerResource.ForwardSlash + fileName, FileMode.Create, FileAccess.Write, FileShare.Write);
                    }

                    //if file stream is still null then raise error event and exit
                    if (null == writer)
                    {
                        // Reports an invalid target and flags the item as failed before leaving.
                        // The finally block closes the stream and the response.
                        Wmgr.IsDownloadUrlInProgress = false;
                        Wmgr.IsDownloadListInProgress = false;

                        ErrorEventArgs ErrArgs = new ErrorEventArgs(Wmgr.ThreadKey, WebServiceManagerResource.Invalidtargetgiven);
                        Wmgr.OnErrorEvent(ErrArgs);

                        DownLoadListEventArgs DownList = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.FAILURE, invalidURLs);
                        Wmgr.OnRaiseDownLoadListEvent(DownList);

                        Wmgr.Log(WebServiceManagerResource.Failed + WebServiceManagerResource.Colon + WebServiceManagerResource.DownloadFromURL);
                        Wmgr.logger.Error(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.DownloadFromURL) + WebServiceManagerResource.DownloadIsNotInProgress);
                        _itemFailed = true;
                        return;
                    }
                }

                //Start reading the file from stream and copy to file object untill stream goes empty
                buffer.Initialize();
                int i = 0;
                // A read that waits more than 10,000 ms throws and ends in the outer catch as a
                // failure.
                stream.ReadTimeout = 10000;
                // Read returns 0 at the end of the body, which ends the loop.
                while ((i = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    writer.Write(buffer, 0, i);
                    // _completedSize spans the whole list, while count covers this file only.
                    _completedSize += i;
                    count += i;

                    // The flush and the cancel check run each time this file's running byte count
                    // crosses a multiple of the chunk size, whatever the length of each read.
                    if ((count / DOWNLOAD_CHUNK_SIZE) != ((count - i) / DOWNLOAD_CHUNK_SIZE))
                    {
                        // Example: count moves from 100,000 to 105,000 in one read. 105,000 /
                        // 102,400 is 1 and 100,000 / 102,400 is 0, so this read flushes and tests
                        // for cancel.
                        writer.Flush();

                        //Cancel the download if flag is set ot true
                        if (Wmgr.CancelDownload)
                        {
                            // Closes the file and the network objects and raises CANCELED, then
                            // returns without setting _itemFailed. dwDownloadURL detects the
                            // cancel itself and skips End, and the finally block runs as well.
                            if (!_isCancelHandled)
                            {
                                writer.Close();
                                stream.Close();
                                Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.DownloadFromURL) + WebServiceManagerResource.DownloadCancelled + WebServiceManagerResource.ClosedStream);
                                response.Close();
                                Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.DownloadFromURL) + WebServiceManagerResource.DownloadCancelled + WebServiceManagerResource.WebRequestClosed);
                                Wmgr.IsDownloadUrlInProgress = false;
                                Wmgr.IsDownloadListInProgress = false;
                                DownLoadListEventArgs DownList2 = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.CANCELED, invalidURLs);
                                Wmgr.OnRaiseDownLoadListEvent(DownList2);
                                Wmgr.Log(WebServiceManagerResource.Canceled + WebServiceManagerResource.Colon + WebServiceManagerResource.DownloadFromURL);
                            }

                            return;
                        }
                    }

                    //Increment the progress bar  level 2
                    if (_completedSize > _downloadBlockSize * _progressCount)
                    {
                        // Example with a scanned package of 940,000 bytes: the step is 10,000 and
                        // progress starts at 5, so the first event comes once more than 50,000
                        // bytes are done. 50,001 bytes give 5 percent plus 5, so progress becomes
                        // 10 and the next threshold is 100,000 bytes.
                        if (!IsPackageSizeGiven)
                        {
                            _progressCount = (int)(_completedSize * HUNDRED / _packageSize);
                            _progressCount += FIVE;
                        }
                        else
                        {
                            // With a given size the percentage carries no offset. Example: 250,000
                            // of 1,000,000 bytes gives 25.
                            _progressCount = (int)(_completedSize * HUNDRED / _packageSize);
                        }

                        //raise event only if current value is less than 100
                        if (_progressCount < HUNDRED)
                        {
                            // Values of 100 or more, which the offset of 5 makes possible, raise
                            // no event here. dwDownloadList sends 100 at the end.
                            estimatedtime = CalculateEstimatedTime();

                            DownloadListProgressEventArgs DwnListProgressArgs = new DownloadListProgressEventArgs(Wmgr.ThreadKey, itemNumber, _progressCount, _packageSize, _completedSize, estimatedtime);
                            Wmgr.OnRaiseDownloadListProgressEvent(DwnListProgressArgs);
                        }
                    }

                }

                //Close the files
                writer.Write(buffer, 0, i);
                writer.Flush();
                Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.DownloadFromURL) + WebServiceManagerResource.DownloadCompleted);
            }
            catch (Exception ex)
            {
                // Any failure in the request, the file or the copy reports FAILURE here and sets
                // _itemFailed. A partly written file is not removed.
                Wmgr.logger.Error(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.DownloadFromURL) + WebServiceManagerResource.Exception + WebServiceManagerResource.Colon + WebServiceManagerResource.DownloadInterrupted);
                Wmgr.IsDownloadUrlInProgress = false;
                Wmgr.IsDownloadListInProgress = false;

                ErrorEventArgs ErrArgs = new ErrorEventArgs(Wmgr.ThreadKey, ex.Message);
                Wmgr.OnErrorEvent(ErrArgs);

                DownLoadListEventArgs DownList = new DownLoadListEventArgs(Wmgr.ThreadKey, DownloadStage.FAILURE, invalidURLs);
                Wmgr.OnRaiseDownLoadListEvent(DownList);

                Wmgr.Log(WebServiceManagerResource.Exception + WebServiceManagerResource.Colon + ex.Message);
                Wmgr.logger.Error(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.DownloadFromURL) + WebServiceManagerResource.Exception + WebServiceManagerResource.Colon + ex.Message);
                _itemFailed = true;
                return;
            }
            finally
            {
                //Close the writer/Stream
                if (null != writer) { writer.Dispose(); }

                if (null != stream)
                {
                    stream.Close();
                    Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.DownloadFromURL) + WebServiceManagerResource.ClosedStream);
                }

                if (null != response)
                {
                    response.Close();
                    Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.DownloadFromURL) + WebServiceManagerResource.WebRequestClosed);
                }
            }
        }

        /// <summary>
        /// Returns the Content-Length of a HEAD response, or -1 when the request throws.
        /// HttpWebResponse also reports -1 when the server sends no length, and the caller treats
        /// any negative value as a failed list.
        /// </summary>
        private long GetDownloadSize(string Url)
        {

            Stream stream = null;
            HttpWebResponse response = null;

            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(Url);
                webRequest.Credentials = Wmgr.Credentials;
                webRequest.Method = WebServiceManagerResource.HEAD;
                response = (HttpWebResponse)webRequest.GetResponse();
                // The response stream is taken only so that the finally block can close it.
                stream = response.GetResponseStream();
                long totalsize = response.ContentLength;
                Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.GetDownloadSize) + WebServiceManagerResource.CalledWebRequest);
                return totalsize;
                
            }

            catch (Exception ex)
            {
                Wmgr.Log(WebServiceManagerResource.Exception + WebServiceManagerResource.Colon + ex.Message);
                Wmgr.logger.Error(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.GetDownloadSize) + WebServiceManagerResource.Exception + WebServiceManagerResource.Colon + ex.Message);
                // A return of -1 ends the scan in dwDownloadList with the CanNotProcessUrlList
                // error.
                return -1;
            }
            finally
            {
                if (null != stream)
                {
                    stream.Close();
                    Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.GetDownloadSize) + WebServiceManagerResource.ClosedStream);
                }

                if (null != response)
                {
                    response.Close();
                    Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.GetDownloadSize) + WebServiceManagerResource.WebRequestClosed);
                }

            }
        }

        /// <summary>
        /// Calculate estimated time
        /// </summary>
        /// <returns>Time taken</returns>
        private double CalculateEstimatedTime()
        {
            // Assumes the remaining percentage proceeds at the same rate as the elapsed part and
            // returns seconds. Example: 20,000 ms elapsed at 25 percent gives 20,000 × 75 / 25,000
            // = 60 seconds.
            TimeSpan elapsed = DateTime.Now - _startTime;

            double estimatedtime = 0;
            // Zero progress would divide by zero, so the estimate stays 0 in that case.
            if (0 != _progressCount)
            {
                estimatedtime = elapsed.TotalMilliseconds * (HUNDRED - _progressCount) / (_progressCount * THOUSAND);
                Wmgr.logger.Info(Wmgr.GetFunctionName(GetType().Name, WebServiceManagerResource.CalculateEstimatedTime) + WebServiceManagerResource.CalculateEstimatedTime + ": " + estimatedtime.ToString());
            }

            return estimatedtime;
        }
        #endregion

    }

    /// <summary>
    /// Read-only carrier of a query status, one address and a key, all fixed at construction.
    /// </summary>
    public class URLAvailableEventArgs : System.EventArgs
    {
        private WebServiceQueryStatus uRLAvailableStatus;
        private string availableURL;
        private int keythis;

        public URLAvailableEventArgs(int key, WebServiceQueryStatus status, string availableURL)
        {
            this.uRLAvailableStatus = status;
            this.availableURL = availableURL;
            this.keythis = key;
        }

        public WebServiceQueryStatus URLAvailableStatus
        {
            get
            {
                return uRLAvailableStatus;
            }
        }

        public string AvailableURL
        {
            get
            {
                return availableURL;
            }
        }

        public int Key
        {
            get
            {
                return keythis;
            }
        }
    }
    /// <summary>
    /// Carries a status, an address list and a key. The list is stored by reference, so later
    /// changes to it show through UrlList.
    /// </summary>
    public class URLListAvailableEventArgs : System.EventArgs
    {
        private WebServiceQueryStatus status;
        private List<string> urlList;
        private int keythis;

        public URLListAvailableEventArgs(int key, WebServiceQueryStatus query_status, List<string> urllist)
        {
            this.status = query_status;
            this.urlList = urllist;
            this.keythis = key;
        }

        public WebServiceQueryStatus Status
        {
            get
            {
                return status;
            }
        }

        public List<string> UrlList
        {
            get
            {
                return urlList;
            }
        }

        public int Key
        {
            get
            {
                return keythis;
            }
        }
    }
    /// <summary>
    /// Carries only a query status and a key.
    /// </summary>
    public class WebServiceQueryStartedEventArgs : System.EventArgs
    {
        private WebServiceQueryStatus status;
        private int keythis;

        public WebServiceQueryStartedEventArgs(int key, WebServiceQueryStatus query_status)
        {
            this.status = query_status;
            this.keythis = key;
        }

        public WebServiceQueryStatus Status
        {
            get
            {
                return status;
            }
        }

        public int Key
        {
            get
            {
                return keythis;
            }
        }
    }
    /// <summary>
    /// Carries a status, a model list and a key. The list is stored by reference, as passed.
    /// </summary>
    public class ModelListAvailableEventArgs : System.EventArgs
    {
        private WebServiceQueryStatus status;
        private List<String> modelList;
        private int keythis;

        public ModelListAvailableEventArgs(int key, WebServiceQueryStatus query_status, List<string> modellist)
        {
            this.status = query_status;
            this.modelList = modellist;
            this.keythis = key;
        }

        public WebServiceQueryStatus Status
        {
            get
            {
                return status;
            }
        }

        public List<string> ModelList
        {
            get
            {
                return modelList;
            }
        }

        public int Key
        {
            get
            {
                return keythis;
            }
        }
    }
    /// <summary>
    /// Carries a status, the plugin version list and a key. The status is exposed through the
    /// lower-case property uRLAvailableStatus.
    /// </summary>
    public class PluginsListAvailableEventArgs : System.EventArgs
    {
        private WebServiceQueryStatus URLAvailableStatus;
        private List<MeltaLor.ScannerPlugInVersion> pluginVersionList;

        private int keythis;

        public PluginsListAvailableEventArgs(int key, WebServiceQueryStatus status, List<MeltaLor.ScannerPlugInVersion> pluginversionlist)
        {
            this.URLAvailableStatus = status;
            this.pluginVersionList = pluginversionlist;
            this.keythis = key;
        }

        public WebServiceQueryStatus uRLAvailableStatus
        {
            get
            {
                return URLAvailableStatus;
            }
        }

        /// <summary>
        /// Return the List of object that contains the scanner plugin version number for various language code
        /// passed in the query web method
        /// </summary>
        public List<MeltaLor.ScannerPlugInVersion> PluginVersionList
        {
            get
            {
                return pluginVersionList;
            }
        }

        public int Key
        {
            get
            {
                return keythis;
            }
        }
    }
    /// <summary>
    /// The constructor replaces the initial empty dictionary with its argument, so LanguageList
    /// returns exactly what was passed, null included.
    /// </summary>
    public class LanguageListAvailableEventArgs : System.EventArgs
    {
        private WebServiceQueryStatus status;
        private Dictionary<string, string> languageList = new Dictionary<string, string>();

        private int keythis;

        public LanguageListAvailableEventArgs(int key, WebServiceQueryStatus query_status, Dictionary<string, string> languagelist)
        {
            this.status = query_status;
            this.languageList = languagelist;
            this.keythis = key;
        }

        public WebServiceQueryStatus Status
        {
            get
            {
                return status;
            }
        }

        public Dictionary<string, string> LanguageList
        {
            get
            {
                return languageList;
            }
        }

        public int Key
        {
            get
            {
                return keythis;
            }
        }
    }
    /// <summary>
    /// dwDownloadURL builds this with the Start and End resource strings around each item.
    /// </summary>
    public class DownloadWebItemEventArgs : System.EventArgs
    {
        private string DownloadWebItemStatus;

        private int keythis;

        internal DownloadWebItemEventArgs(int key, string status)
        {
            this.DownloadWebItemStatus = status;
            this.keythis = key;
        }

        public String downloadWebItemStatus
        {
            get
            {
                return DownloadWebItemStatus;
            }
        }

        public int Key
        {
            get
            {
                return keythis;
            }
        }
    }
    /// <summary>
    /// Carries an item number, a progress count and a key, all fixed at construction.
    /// </summary>
    public class DownloadWebItemProgressEventArgs : System.EventArgs
    {
        private int DownloadWebItemProgressWebItemNumber;
        private int DownloadWebItemProgressCount ;
        private int keythis;

        internal DownloadWebItemProgressEventArgs(int key, int WebItemNumber, int ProgressCount)
        {
            this.DownloadWebItemProgressWebItemNumber = WebItemNumber;
            this.DownloadWebItemProgressCount = ProgressCount;
            this.keythis = key;
        }

        public int downloadWebItemProgressWebItemNumber
        {
            get
            {
                return DownloadWebItemProgressWebItemNumber;
            }
        }

        public int downloadWebItemProgressCount
        {
            get
            {
                return DownloadWebItemProgressCount;
            }
        }

        public int Key
        {
            get
            {
                return keythis;
            }
        }
    }
    /// <summary>
    /// Raised for the START, END, CANCELED and FAILURE stages of a list run. InvalidUrls holds the
    /// list reference it was given, not a copy.
    /// </summary>
    public class DownLoadListEventArgs : System.EventArgs
    {
        private DownloadStage DownloadListStatus;

        private int keythis;

        internal DownLoadListEventArgs(int key, DownloadStage status, List<string> invalidUrlList)
        {
            this.DownloadListStatus = status;
            this.keythis = key;
            this.InvalidUrls = invalidUrlList;
        }

        public DownloadStage downloadListStatus
        {
            get
            {
                return DownloadListStatus;
            }
        }

        public int Key
        {
            get
            {
                return keythis;
            }
        }

        public List<string> InvalidUrls { get; set; }
    }
    /// <summary>
    /// Progress snapshot holding the item index, progress on a 0 to 100 scale, package and
    /// completed byte counts, and the time left.
    /// </summary>
    public class DownloadListProgressEventArgs : System.EventArgs
    {
        private int DownloadListProgressWebItemNumber ;
        private int DownloadListProgressprogressCount;
        private int keythis;
        private double estimatedTimeLeft;
        private long packageSizeThis;
        private long downloadCompletedThis;

        //for this constructor count is used for number of objects and progress count is persentagewise items
        internal DownloadListProgressEventArgs(int key, int itemNumber, int progressCount, long packageSize, long downloadCompleted, double estimatedtimeleft)
        {
            this.DownloadListProgressWebItemNumber = itemNumber;
            this.DownloadListProgressprogressCount = progressCount;
            this.estimatedTimeLeft = estimatedtimeleft;
            this.packageSizeThis = packageSize;
            this.downloadCompletedThis = downloadCompleted;
            this.keythis = key;
        }

        public int downloadListProgressWebItemNumber
        {
            get
            {
                return DownloadListProgressWebItemNumber;
            }
        }

        public int downloadListProgressprogressCount
        {
            get
            {
                return DownloadListProgressprogressCount;
            }
        }

        public int Key
        {
            get
            {
                return keythis;
            }
        }

        /// <summary>
        /// Estimated time left in seconds
        /// </summary>
        public double EstimatedTimeLeft
        {
            get
            {
                return estimatedTimeLeft;
            }
        }

        public long PackageSize
        {
            get
            {
                return packageSizeThis;
            }
        }

        public long DownloadCompleted
        {
            get
            {
                return downloadCompletedThis;
            }
        }
    }
    /// <summary>
    /// Carries a failure message and a key. The setter lets a handler replace the message.
    /// </summary>
    public class ErrorEventArgs : System.EventArgs
    {
        private string errorMessage;
        private int keythis;

        internal ErrorEventArgs(int key, string message)
        {
            this.errorMessage = message;
            this.keythis = key;
        }

        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                this.errorMessage = value;
            }
        }

        public int Key
        {
            get
            {
                return keythis;
            }
        }
    }
}
