using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using MeltaLor;
using NGScannerCommunication;
using NGStatistics;
using System.Diagnostics;
using DorriLia.Properties;
using NGDLParsingCodec;
using NGPRGDefMachine;
using PelveMex;
using System.Xml.Linq;
using NGReportGen;
using NGWebServiceManager;
using NGVendor;
using RentaNex;

namespace DorriLia
{
    public partial class DSLManager
    {
        #region Fields

        private static object syncRoot = new Object();

        #endregion Fields

        #region Methods

        /// <summary>
		/// Loads the configuration.
		/// </summary>
		/// <param name="Filename">The filename.</param>
		/// <param name="ScannerJob">The scanner job.</param>
		public void LoadConfiguration(string Filename, DSLScannerJob ScannerJob,bool loadAsCustomDefaults)
		{
			// A job whose ID is already registered is ignored, so calling this twice with the same
			// job starts no second load.
			if (!this.jobList.ContainsKey(ScannerJob.ID))
			{
				Scanner upgradeScanner;

				if (ScannerJob.ScannerObject == null)
				{
					// With no scanner object on the job, the reference scanner comes from the file
					// through the app manager. It is stored back on the job at the next step, and
					// loadConfig later checks each target against it.
					upgradeScanner = this.AppManager.GetScanner(Filename);
				}
				else
				{
					upgradeScanner = ScannerJob.ScannerObject;
				}

				ScannerJob.ScannerObject = upgradeScanner;

				// Load to all the children of the master scanner.
				if (ScannerJob.ErrorType == GlobalEnumerations.DSLScannerJobErrorTypes.HotSwap || ScannerJob.ErrorType == GlobalEnumerations.DSLScannerJobErrorTypes.MasterSlave && ScannerJob.LoadToAllChildren)
				{
					List<ScannerEx> scannersToAdd = new List<ScannerEx>();

					// Finding all the parents in the scanner target list.
					foreach (ScannerEx scanner in ScannerJob.TargetScannerList.Where(s => s.Scanner.BluetoothState == (int)GlobalEnumerations.BluetoothStates.DSLParentConnected).ToList())
					{
						// This collects every known scanner whose ParentScannerID matches a
						// connected parent that is already among the targets.
						scannersToAdd.AddRange(this.scannerDictionary.Values.Where(s => s.Scanner.ParentScannerID == scanner.Scanner.Id).ToList());
					}
					// Finding only the children to add to the target scanner list.
					if (ScannerJob.LoadToAllChildren)
					{
						foreach (ScannerEx scanner in this.scannerDictionary.Values.ToList())
						{
							// A scanner is also added when its parent is a target, so the children
							// of a selected scanner are included.
							if (ScannerJob.TargetScannerList.FirstOrDefault(s => scanner.ParentScannerID == s.ID) != null)
							{
								scannersToAdd.Add(scanner);
							}
						}
					}

					// Going thru the scanners to add it and verifying that the master scanner is not in this list.
					foreach (ScannerEx scanner in scannersToAdd)
					{
						// Scanners already in the target list are skipped, which keeps duplicates
						// out when the two searches above overlap.
						if (!ScannerJob.TargetScannerList.Contains(scanner))
						{
							// Need to make sure that the configuration file selected is compatible with the scanner.
							ScannerPlugInVersion compatibilePlugin = scanner.Scanner.PlugIn;

							// For the scanner that don't have a suitable Plugin, we need to reference the Latest plugin
							if (!scanner.Scanner.PlugIn.IsAvailable)
							{
								// When the scanner's own plug-in is not available, its latest
								// plug-in is used so the compatibility check still has something
								// to compare.
								compatibilePlugin = scanner.Scanner.LatestPlugIn;
							}

							// Check the compatibility between the master scanner and its child scanners and the selected config file
							// Note: the configuration file shouldn't be compared against the child scanners.
							if (this.AppManager.PluginScannerCompatibility(compatibilePlugin, upgradeScanner) != GlobalEnumerations.ConfigurationCompatibilities.Incompatible)
							{
								// Parent scanners go to the front of the list, all others are appended.
								if (scanner.Scanner.BluetoothState == (int)GlobalEnumerations.BluetoothStates.DSLParentConnected)
								{
									// Parents go to the front and everything else to the back, so
									// the order of TargetScannerList depends on this choice.
									ScannerJob.TargetScannerList.Insert(0, scanner);
								}
								else
								{
									ScannerJob.TargetScannerList.Add(scanner);
								}

								// Tagging each added scanner with the job ID lets loadConfig and
								// updateFW find the job through jobList.
								scanner.DSLJobID = ScannerJob.ID;
							}
						}
					}

					// Find all the available master scanner to load if the operator selected HotSwap.  Only for DSL.
					if (ScannerJob.HotSwapMode && upgradeScanner.IsBluetoothScanner)
					{
						// The list is copied with ToList because the loop inserts into
						// TargetScannerList, and enumerating it directly would throw.
						foreach (ScannerEx scanner in ScannerJob.TargetScannerList.Where(s => s.Scanner.BluetoothState == (int)GlobalEnumerations.BluetoothStates.DSLChildConnected).ToList())
						{
							ScannerEx parentFromDictionary = this.scannerDictionary.Values.FirstOrDefault(s => s.Scanner.Id == scanner.Scanner.ParentScannerID);
							if (parentFromDictionary != null)
							{
								parentFromDictionary.DSLJobID = ScannerJob.ID;
								// Each connected child's parent is pulled in at the front. Two
								// children of one parent insert that parent twice.
								ScannerJob.TargetScannerList.Insert(0, parentFromDictionary);
							}
						}
					}
				}

				// The job must be in jobList before processJob runs, because processJob and
				// loadConfig return early for unknown job IDs.
				this.jobList.Add(ScannerJob.ID, ScannerJob);

				this.processJob(ScannerJob.ID, GlobalEnumerations.ScannerActivities.Configuring);
			}
		}

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="Activity">The activity.</param>
		private void processJob(long jobId, GlobalEnumerations.ScannerActivities Activity)
		{
			if (this.jobList.ContainsKey(jobId))
			{
				DSLScannerJob job = this.jobList[jobId];

                var scannerHierarchy = new Dictionary<int, List<ScannerEx>>();
				

				foreach (ScannerEx scanner in job.TargetScannerList)
				{
					// Targets are grouped by the ID of their root scanner, so each base station
					// tree gets its own queue in JobOrder.
					int rootScanner = GetRootScanner(scanner).ID;

                    if (scannerHierarchy.ContainsKey(rootScanner))
					{
                        // Insert(0) reverses the order within each queue. The last target of a
                        // tree in TargetScannerList becomes the head that is started first.
                        scannerHierarchy[rootScanner].Insert(0, scanner);
					}
					else
					{
						scannerHierarchy.Add(rootScanner, new List<ScannerEx>());
                        scannerHierarchy[rootScanner].Insert(0, scanner);
					}
                   
					// This is the same dictionary instance every time, so assigning it inside the
					// loop leaves JobOrder pointing at the finished grouping.
					job.JobOrder = scannerHierarchy;

                    scanner.ScannerStatus = Activity;

					UpdateCascadedScannerStatuses(scanner);

					scanner.ActionCompletePercentage = 0;
				}
				if (Activity == GlobalEnumerations.ScannerActivities.Updating)
				{
					// Every known scanner whose model the job's plug-in lists is considered for
					// the firmware update, not only the selected targets.
					var possibleSlavScanners = scannerDictionary.Values.Where(s => job.ScannerPlugInObject.Models.Contains(s.Model)).ToList();

                    foreach (var rootQueue in scannerHierarchy.Values.ToList())
					{
						foreach (ScannerEx sc in possibleSlavScanners)
						{
							int rootScanner = GetRootScanner(sc).ID;

							// A scanner is appended only when its root's queue is the current one
							// and it is not already in that queue. This keeps members from being
							// queued twice.
							if (job.JobOrder.Keys.Contains(rootScanner) && job.JobOrder[rootScanner] == rootQueue && !rootQueue.Contains(sc))
							{
								job.JobOrder[rootScanner].Add(sc);
								sc.DSLJobID = job.TargetScannerList[0].DSLJobID;
							}
							// The attempt counter is reset for every candidate, including those
							// whose root has no queue in this job.
							sc.FirmwareUpdateAttempts = 0;
						}

						// One firmware update is started per root queue, each on its own thread
						// through updateFW.
						updateFW(rootQueue);
					}

				}
                if (Activity == GlobalEnumerations.ScannerActivities.Configuring)
				{
                    foreach (var rootQueue in scannerHierarchy.Values.ToList())
					{
						// Only the head of each queue is configured now. The other scanners of
						// that tree are started later through the JobOrder queue.
						loadConfig(rootQueue[0]);
					}
				}
			}
		}

        /// <summary>
        /// Updates the fw.
        /// </summary>
        /// <param name="scanners">The list of scanners to update the fw.</param>
		private void updateFW(List<ScannerEx> scanners)
		{
		    // The job is looked up through the first scanner's DSLJobID. If that ID is not
		    // registered, nothing is updated.
		    if (!this.jobList.ContainsKey(scanners[0].DSLJobID)) return;
			FirmwareUpdateItem FirmwareBundle = this.jobList[scanners[0].DSLJobID].FirmwareUpgradeBundle;
		    object userStateGuid = Guid.NewGuid();
            MultiCodePlugIn pluginForUpgrade = this.jobList[scanners[0].DSLJobID].ScannerPlugInObject;
            int rootScannerId = GetRootScanner(scanners[0]).ID;

			foreach (ScannerEx sc in scanners)
			{
                if (sc.Scanner.BluetoothState != (int)GlobalEnumerations.BluetoothStates.DSLChildConnected)
                {
                    // Setting the initial status of each scanner
                    sc.ScannerStatus = GlobalEnumerations.ScannerActivities.Updating;
                    sc.ActionCompletePercentage = 0;
                    // All non-child scanners of this tree share one GUID, so progress reported
                    // under that user state can be matched to the whole group.
                    sc.UserState = userStateGuid; // Atomic action for scanner enumeration

                    this.RecordActivity(DorriLiaRes.UpdateFirmware, sc.Scanner.Clone());

                    this.UpdateCascadedScannerStatuses(sc);
                }
			}

			// Getting a list of scanners/plugins to load firmware to
			List<ScannerEx> firmwareLoadScanners = this.scannerDictionary.Values.ToList().Where(s => GetRootScanner(s) == GetRootScanner(scanners[0])).ToList();
            
			// The thread is named after the root scanner's ID, giving one distinguishable update
			// thread per tree.
			Thread upgradeThread = new Thread(updateFWAsync) {Name = "UpdateFW_" + GetRootScanner(scanners[0]).Scanner.Id.ToString()};

            List<object> args = new List<object>();
			args.Add(userStateGuid);
			args.Add(GetRootScanner(scanners[0]).Scanner);
			args.Add(FirmwareBundle.FirmwareFileUri);
			args.Add(firmwareLoadScanners);
			// The UI culture is copied so resource strings and formatting on the worker thread
			// match the calling thread.
			upgradeThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            upgradeThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			upgradeThread.Start(args);

		}

        /// <summary>
        /// Updates the fw asynchronous.
        /// </summary>
        /// <param name="data">The data.</param>
		private void updateFWAsync(object data)
		{
			// The argument order is fixed by updateFW: user-state GUID, root RSMScanner, firmware
			// file URI, then the scanners of the tree.
			List<object> updateArguments = data as List<object>;
			foreach (ScannerEx ex in updateArguments[3] as List<ScannerEx>)
			{
				// Every scanner of the tree except the root is set to Indicate for 500
				// synchronously. This happens before the root's firmware update is started.
				if (ex.ID != (updateArguments[1] as RSMScanner).Id)
				{
					ApplicationManager.GetManager().SetRSMScannerStateSync(ex.Scanner, GlobalEnumerations.RSMScannerStates.Indicate, 500);
				}
			}
			this.rsmControl.UpdateScannerFirmwareAsync(updateArguments[0], updateArguments[1] as RSMScanner, updateArguments[2] as string);
		}

        /// <summary>
        /// Loads the config to the supplied scanner.
        /// </summary>
        /// <param name="scanner">The scanner.</param>
        private void loadConfig(ScannerEx scanner)
		{
			// A scanner whose job has already been removed from jobList is left untouched.
			if (!this.jobList.ContainsKey(scanner.DSLJobID)) return;

			DSLScannerJob job = this.jobList[scanner.DSLJobID];
			Scanner jobScanner = job.ScannerObject;
			string filename = job.ConfigFilename;
			if (string.IsNullOrEmpty(filename))
			{
				// A missing config file name is reported as PluginNotFound. Every error branch
				// also unlocks the scanner's tree, so a failed scanner does not stay locked.
				this.ChangeScannerState(scanner, GlobalEnumerations.RSMScannerStates.Error, 500);
				scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Error;
				scanner.RSMErrorMessage = GlobalEnumerations.RSMErrorMessageText["PluginNotFound"];
				this.ErrorCount++;
				this.RecordActivity(DorriLiaRes.UploadError, scanner.Scanner.Clone());
				UpdateCascadedScannerStatuses(scanner);
                unlockScannerTreeForScanner(scanner.Scanner);
			}
			else if ((jobScanner == null) || (ApplicationManager.GetManager().RSMScannerCompatibility(scanner.Scanner, jobScanner) == GlobalEnumerations.ConfigurationCompatibilities.Incompatible))
			{
				this.ChangeScannerState(scanner, GlobalEnumerations.RSMScannerStates.Error, 500);
				scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Error;
				scanner.RSMErrorMessage = GlobalEnumerations.RSMErrorMessageText["PluginIncompatible"];
				this.ErrorCount++;
				this.RecordActivity(DorriLiaRes.UploadError, scanner.Scanner.Clone());
				UpdateCascadedScannerStatuses(scanner);
                unlockScannerTreeForScanner(scanner.Scanner);
			}
			else if (ApplicationManager.GetManager().RSMScannerCompatibility(scanner.Scanner, jobScanner) == GlobalEnumerations.ConfigurationCompatibilities.CompatibleButUpdateRecommended)
			{
				// For MDF-capable multicode jobs, a minimum firmware version from the file takes
				// precedence over the plug-in firmware when the plug-in state is determined.
				if (jobScanner.IsMDFSupported && IsMulticodeProgrammed(jobScanner))
				{
					GlobalEnumerations.FirmwareCompareReturnCodes firmwareStatus;
					if (jobScanner.PluginState != GlobalEnumerations.PluginStates.Undetermined)
					{
						Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string> incompatibleMDFData = ApplicationManager.GetManager().GetIncompatibleMDFData(filename);
						if (incompatibleMDFData.ContainsKey(GlobalEnumerations.IncompatibleMDFInfo.MinMDFFirmwareVersion))
						{
							firmwareStatus = AppManager.CompareFirmware(scanner.Scanner.Firmware, incompatibleMDFData[GlobalEnumerations.IncompatibleMDFInfo.MinMDFFirmwareVersion]);
						}
						else
						{
							firmwareStatus = AppManager.CompareFirmware(scanner.Scanner.Firmware, jobScanner.Plugin.Firmware);
						}
					}
					else
					{
						firmwareStatus = AppManager.CompareFirmware(scanner.Scanner.Firmware, jobScanner.Plugin.Firmware);
					}

					if (firmwareStatus == GlobalEnumerations.FirmwareCompareReturnCodes.FirmwareNeedsUpdating)
					{
						this.ChangeScannerState(scanner, GlobalEnumerations.RSMScannerStates.Error, 500);
						scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Error;
						scanner.RSMErrorMessage = GlobalEnumerations.RSMErrorMessageText["MDFLoadError"];
						this.ErrorCount++;
						this.RecordActivity(DorriLiaRes.UploadError, scanner.Scanner.Clone());
						UpdateCascadedScannerStatuses(scanner);
                        unlockScannerTreeForScanner(scanner.Scanner);
					}
					else
					{

						if (!job.ConfigSetAsCustomDefaults)
						{
							// Unless the job loads custom defaults, parameter 100400 is forced to
							// "0" on the scanner before loading. This is the same parameter id
							// that IsCustomConfiguration reads as "1".
							if (scanner.ConfigOptionsDictionary.ContainsKey("100400"))
								scanner.ConfigOptionsDictionary["100400"].CurrentValue.Value = "0";
						}

						// Setting the status of scanner
						scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Configuring;

						// Recording event for the activity log
						this.RecordActivity(DorriLiaRes.LoadingConfiguration_Message, scanner.Scanner.Clone());

						UpdateCascadedScannerStatuses(scanner);

						scanner.ActionCompletePercentage = 0;
						scanner.UserState = Guid.NewGuid();
						this.rsmControl.ConfigureScannersAsync(scanner.UserState, scanner.Scanner, filename);
					}
				}
                else if (jobScanner.IsADFSupported)
				{
					if (AppManager.CompareFirmware(scanner.Scanner.Firmware, jobScanner.Plugin.Firmware) == GlobalEnumerations.FirmwareCompareReturnCodes.FirmwareNeedsUpdating)
					{
						// A job scanner with ID 0 borrows the target's ID before the ADF mismatch
						// check runs.
						if (jobScanner.ID == 0) jobScanner.ID = scanner.Scanner.Id;
						if (ApplicationManager.GetManager().IsAdfVersionMismatched(jobScanner))
						{
							this.ChangeScannerState(scanner, GlobalEnumerations.RSMScannerStates.Error, 500);
							scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Error;
							scanner.RSMErrorMessage = GlobalEnumerations.RSMErrorMessageText["AdfLoadError"];
							this.ErrorCount++;
							this.RecordActivity(DorriLiaRes.UploadError, scanner.Scanner.Clone());
							UpdateCascadedScannerStatuses(scanner);
                            unlockScannerTreeForScanner(scanner.Scanner);
						}
						else
						{
							// Setting the status of scanner
							scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Configuring;
							// Recording event for the activity log
							this.RecordActivity(DorriLiaRes.LoadingConfiguration_Message, scanner.Scanner.Clone());
							UpdateCascadedScannerStatuses(scanner);
							scanner.ActionCompletePercentage = 0;
							scanner.UserState = Guid.NewGuid();
							this.rsmControl.ConfigureScannersAsync(scanner.UserState, scanner.Scanner, filename);
						}
					}
					else
					{	
						// Setting the status of scanner
						scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Configuring;

						// Recording event for the activity log
						this.RecordActivity(DorriLiaRes.LoadingConfiguration_Message, scanner.Scanner.Clone());
 
                        UpdateCascadedScannerStatuses(scanner);

						scanner.ActionCompletePercentage = 0;
						scanner.UserState = Guid.NewGuid();
						this.rsmControl.ConfigureScannersAsync(scanner.UserState, scanner.Scanner, filename);
					}
				}
				else
				{
					if (!job.ConfigSetAsCustomDefaults)
					{
						if (scanner.ConfigOptionsDictionary.ContainsKey("100400"))
							scanner.ConfigOptionsDictionary["100400"].CurrentValue.Value = "0";
					}


					// Setting the status of scanner
					scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Configuring;

					// Recording event for the activity log
					this.RecordActivity(DorriLiaRes.LoadingConfiguration_Message, scanner.Scanner.Clone());

					UpdateCascadedScannerStatuses(scanner);

					scanner.ActionCompletePercentage = 0;
					scanner.UserState = Guid.NewGuid();
                    
					this.rsmControl.ConfigureScannersAsync(scanner.UserState, scanner.Scanner, filename);
				}
			}
			else
			{
				if (!job.ConfigSetAsCustomDefaults)
				{
					if (scanner.ConfigOptionsDictionary.ContainsKey("100400"))
						scanner.ConfigOptionsDictionary["100400"].CurrentValue.Value = "0";
				}

				// Setting the status of scanner
				scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Configuring;

				// Recording event for the activity log
				this.RecordActivity(DorriLiaRes.LoadingConfiguration_Message, scanner.Scanner.Clone());

				UpdateCascadedScannerStatuses(scanner);

				scanner.ActionCompletePercentage = 0;
				scanner.UserState = Guid.NewGuid();

				this.rsmControl.ConfigureScannersAsync(scanner.UserState, scanner.Scanner, filename);
			}

			// This block runs only when this call set the scanner to Error. It advances or closes
			// the root's queue so the remaining scanners of the tree are not blocked.
			if (scanner.ScannerStatus == GlobalEnumerations.ScannerActivities.Error)
			{
				// Update JobOrder queue if all slave processes completed
				// Removing a slave from the queue
				// If a child has an issue, the error would have been pass from the MasterScanner and all the children would
				// have been remove from the queue already. If by chance the child had the error, we need to remove it from the
				// jobOrder queue in its jobscanner.
				DSLScannerJob updateJob = null;
				int rootID = 0;
				
				foreach(var jobEntry in this.jobList.Values.ToList())
				{
					if (jobEntry.TargetScannerList.FirstOrDefault(s=>s.ID == scanner.ID) != null)
					{
						updateJob = jobEntry;
						rootID = GetRootScanner(scanner).ID;
					}
				}
				// A root ID of 0 is treated the same as "not found".
				if (updateJob == null || rootID ==0) return;
                
				if (updateJob.JobOrder.ContainsKey(rootID) && updateJob.JobOrder[rootID][0].Scanner.Id == scanner.ID)
				{
					// The failed head is dropped. The recursive loadConfig below starts the next
					// scanner, and it recurses again if that one fails too.
					updateJob.JobOrder[rootID].RemoveAt(0);
					if (updateJob.JobOrder[rootID].Count == 0)
					{
						// Set Master and Slave scanner state to UploadComplete
						foreach(var fscnr in updateJob.TargetScannerList.Where(s=> GetRootScanner(s).ID == rootID).ToList())
						{
							// Scanners that already failed keep their Error status. The others are
							// marked complete and set to Ready for 500.
							if (fscnr.ScannerStatus != GlobalEnumerations.ScannerActivities.Error)
							{
								fscnr.ScannerStatus = GlobalEnumerations.ScannerActivities.UploadComplete;
								this.RecordActivity(DorriLiaRes.UploadComplete, fscnr.Scanner.Clone());
								this.ChangeScannerState(fscnr, GlobalEnumerations.RSMScannerStates.Ready, 500);
							}
							this.RefreshScannerAsync(fscnr.Scanner);
							UpdateCascadedScannerStatuses(fscnr);
						}
                        unlockScannerTreeForScanner(scanner.Scanner);
						updateJob.JobOrder.Remove(rootID);

						// The job is removed only when every root queue has finished.
						if (updateJob.JobOrder.Count == 0)
							this.jobList.Remove(updateJob.ID);
					}
					else
					{
						loadConfig(updateJob.JobOrder[rootID][0]);
					}
				}
			}
		}

        /// <summary>
        /// Changes the state of the scanner.
        /// </summary>
        /// <param name="scanner">The scanner.</param>
        /// <param name="scannerState">State of the scanner.</param>
		/// <param name="duration">The duration</param>
        private void ChangeScannerState(ScannerEx scanner, GlobalEnumerations.RSMScannerStates scannerState, int duration)
		{
			ApplicationManager.GetManager().SetRSMScannerStateAsync(scanner.Scanner, scannerState, duration);
		}

        /// <summary>
        /// Gets a value indicating whether the supplied configuration file is custom or unknown
        /// </summary>
        /// <param name="configfile">The configfile.</param>
        /// <returns></returns>
		public GlobalEnumerations.IOReturnCodes IsCustomConfiguration(string configfile, out bool isCustom)
		{
			isCustom = false;

			// A missing file, a file that fails validation, and a read exception all return
			// InvalidFile, and isCustom stays false.
			if (File.Exists(configfile))
			{
				try
				{
					if (AppManager.IsValidFile(configfile, GlobalEnumerations.FileTypes.Configuration) == GlobalEnumerations.IOReturnCodes.SuccessfulOperation)
					{
						// This is a plain text match, so the parameter must appear exactly in this
						// form, with no spacing or attribute differences.
						if (File.ReadAllText(configfile).Contains("<parameter id=\"100400\">1</parameter>")) isCustom = true;

						return GlobalEnumerations.IOReturnCodes.SuccessfulOperation;
					}
					else return GlobalEnumerations.IOReturnCodes.InvalidFile;
				}
				catch (Exception e) { this.log("Error opening configfile", e, TraceEventType.Error); }
            }
			return GlobalEnumerations.IOReturnCodes.InvalidFile;
		}

        /// <summary>
        /// Cancels the job.
        /// </summary>
        /// <param name="scannerJob">The scanner job.</param>
        public void CancelJob(DSLScannerJob scannerJob)
		{
			// Cancelling unlocks every target's tree and clears any prepared swap job, but it
			// leaves the job in jobList.
			foreach (ScannerEx sc in scannerJob.TargetScannerList)
			{
               unlockScannerTreeForScanner(sc.Scanner);
			}
			// If there's a swapjob prepped, null it on cancel.
			if (this.SwapJob != null) this.SwapJob = null;
		}

        /// <summary>
        /// Scanner Timer
        /// </summary>
		private class ScannerTimer
		{
			/// <summary>
			/// The duration is stored as seconds and is not checked for range.
			/// </summary>
			public ScannerTimer(RSMScanner scanner, DateTime startTime, int duration)
			{
				this.scanner = scanner;
				this.startTime = startTime;
				this.durationInSeconds = duration;
			}

            /// <summary>
            /// Gets or sets the scanner.
            /// </summary>
            /// <value>
            /// The scanner.
            /// </value>
			public RSMScanner scanner { get; set; }

            /// <summary>
            /// Gets or sets the start time.
            /// </summary>
            /// <value>
            /// The start time.
            /// </value>
			public DateTime startTime { get; set; }

           /// <summary>
           /// Gets or sets the duration in seconds.
           /// </summary>
           /// <value>
           /// The duration in seconds.
           /// </value>
          public int durationInSeconds { get; set; }
            
		}
        #endregion Methods

        private delegate void AddScannerCallback(ScannerEx scanner);

        /// <summary>
        /// Callback in case the hotswap has failed.
        /// </summary>
        public delegate void RaiseHotSwapErrorDelegate(DSLScannerJob job);

		private delegate void RemoveScannerCallback(int scannerID, int parentScannerID);

		private delegate void RetryFirmwareUpdateCallback(List<ScannerEx> scanners);

        public delegate void ScannerRemoved(int ID);
    }
}
