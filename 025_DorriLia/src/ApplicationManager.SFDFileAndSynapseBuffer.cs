/*
 * Saves SFD packages to disk and emails them or scanner configurations. It also builds a report
 * Scanner tree from a package and turns a scanner's cable settings into and out of a Synapse
 * buffer. SaveSFDPackageToFile writes a defaults file for each rule with a plugin and no
 * configuration of its own, then hands those paths to sfdManager; EmailStagingPackage reuses it to
 * write a temporary copy. DecodeSynapseBuffer and EncodeSynapseBuffer both go through synapseCodec
 * with the version string "1.0" and work on parameters with IDs around 45000. They share
 * ConfiguredCables slots 1 to 3 as the record of which cables are in use. Corruption reports from
 * pluginManager reach FileCorruptionErrorRaised only after InitPluginConfigListerners has
 * subscribed.
 */
namespace DorriLia
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Windows;
	using System.Windows.Forms;
	using DorriLia.Properties;
	using NGEmailClient;
	using BelveDex;
	using EvraLin;
	using NGSFDManager;
	using MeltaLor;
	using NGSynapseCodec;
	using NGVendor;
	using NLog;

	/// <summary>
	/// Manages the application.
	/// </summary>
	public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
	{
		/// <summary>
		/// Saves an SFD package to a file.
		/// </summary>
		public GlobalEnumerations.IOReturnCodes SaveSFDPackageToFile(SMSPackage Package, string Filename, bool UpdateRecentFileList)
		{
			// Maps each rule Id to the path of the defaults file saved for it; sfdManager receives
			// this map with the package, and a repeated rule Id would make Add throw.
			Dictionary<int, string> filePathList = new Dictionary<int, string>();
			foreach (SMSRule rule in Package.Rules)
			{
				// Only a rule that has a plugin but no configuration of its own gets a defaults
				// file; rules with EnableConfigureScanner set keep their own source.
				if (!rule.EnableConfigureScanner && rule.Plugin != null)
				{
					Scanner defaultScanner = GetScanner(rule.Plugin);
					// A plugin scanner that is not in the Normal state stops the whole save before
					// sfdManager is called, so no file is written and FileSaveProtocolFailed is
					// returned.
					if (!defaultScanner.State.Equals(GlobalEnumerations.ScannerObjectStates.Normal))
					{
						return GlobalEnumerations.IOReturnCodes.FileSaveProtocolFailed;
					}

					// The configuration is named with the defaults text before saving, and the
					// path SaveScannerConfiguration returns is what the map records for the rule.
					defaultScanner.ConfigName = DorriLiaRes.Defaults;
					filePathList.Add(rule.Id, SaveScannerConfiguration(defaultScanner));
				}
			}

			GlobalEnumerations.IOReturnCodes ioReturnCode = sfdManager.SaveSFDPackageToFile(Package, Filename, filePathList);
			if (ioReturnCode == GlobalEnumerations.IOReturnCodes.Success)
			{
				// The family column of the recent-file entry depends on the rules: more than one
				// rule shows the Multiple text, a single rule without a plugin shows Undefined,
				// and a single rule with a plugin shows its Family; an empty rule list adds no
				// entry.
				if (UpdateRecentFileList)
				{
					if (Package.Rules.Count != 0)
					{
						if (Package.Rules.Count > 1)
						{
							Resources.UpdateRecentFileList(new FileItem(GlobalEnumerations.FileTypes.Package, Package.Name, Package.Version, Filename, DorriLiaRes.Multiple, File.GetLastAccessTime(Filename)));
							return ioReturnCode;
						}
						else
						{
							if (Package.Rules[0].Plugin == null)
							{
								Resources.UpdateRecentFileList(new FileItem(GlobalEnumerations.FileTypes.Package, Package.Name, Package.Version, Filename, DorriLiaRes.Undefined, File.GetLastAccessTime(Filename)));
								return ioReturnCode;
							}
							Resources.UpdateRecentFileList(new FileItem(GlobalEnumerations.FileTypes.Package, Package.Name, Package.Version, Filename, Package.Rules[0].Plugin.Family, File.GetLastAccessTime(Filename)));
						}
					}
				}
			}

			return ioReturnCode;
		}

		/// <summary>
		/// Sends an email with the current staging package.
		/// </summary>
		public bool EmailStagingPackage(SMSPackage Package)
		{
			// The name on entry is kept so it can be put back after the email step or in the outer
			// catch, because the steps below may overwrite Package.Filename.
			string sfdPackageFilename = Package.Filename;

			try
			{
				// The subject and template use the name taken from the file name on entry, even
				// when Package.Filename is replaced just below.
				string sfdFileName = Path.GetFileNameWithoutExtension(Package.Filename);
				if (!File.Exists(sfdPackageFilename))
				{
					// A package never saved to disk gets a name built from the staging prefix, the
					// package name, an underscore and today's date in yyyy.MM.dd form, with the
					// .sfdpkg extension.
					Package.Filename = DorriLiaRes.StagingPackage + Package.Name + "_" + DateTime.Now.ToString("yyyy.MM.dd") + ".sfdpkg";
				}

				string tempBody = VendorInfo.GetString(VendorInfo.StringKey.StagingPackageTemplate);
				tempBody = tempBody.Replace("%sfdfilename%", sfdFileName);
				tempBody = tempBody.Replace("%notes%", Package.Notes);

				// A random name with ".sfd" added becomes a new directory relative to the current
				// working directory, and the package is written inside it under the package's file
				// name.
				string sfdPackageFile = Path.GetRandomFileName();
				Directory.CreateDirectory(sfdPackageFile + ".sfd");
				sfdPackageFile = sfdPackageFile + ".sfd" + "\\" + Path.GetFileName(Package.Filename);

				// A file already at that path is deleted first; if the delete throws, the method
				// logs and returns false at once.
				if (File.Exists(sfdPackageFile))
				{
					try
					{
						File.Delete(sfdPackageFile);
						logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.EmailStagingPackage) + sfdPackageFile + DorriLiaRes.FileExists);
					}
					catch (Exception ex)
					{
						logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.EmailStagingPackage) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
						return false;
					}
				}

				// Passing false keeps the temporary copy out of the recent-file list. When the
				// save does not return Success, no email is sent, but the name is still restored
				// and true is returned.
				if (SaveSFDPackageToFile(Package, sfdPackageFile, false) == GlobalEnumerations.IOReturnCodes.Success)
				{
					EmailClient emailClient = new EmailClient();

					ArrayList attachmentList = new ArrayList();
					attachmentList.Add(sfdPackageFile);

					// The recipient list is empty; the subject joins the package name, the name on
					// entry and a message text, and the saved copy is the only attachment.
					emailClient.SendEmail(new ArrayList(), Package.Name + " - " + sfdFileName + " " + DorriLiaRes.StagingPackageOption_Message, attachmentList, tempBody);
				}

				Package.Filename = sfdPackageFilename;

				logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.EmailStagingPackage) + Package.Filename);
			}
			catch (Exception ex)
			{
				logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.EmailStagingPackage) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
				Package.Filename = sfdPackageFilename;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Builds a scanner object for the reporting module from an SMS package.
		/// </summary>
		public Scanner GetSFDScannerDOM(SMSPackage Package)
		{
			// Builds a tree of one SYMBOLOGIES category item holding a level group, which holds
			// the DEV devices group; that group then gets one titled child group per rule, whose
			// rows are string parameters.
			Scanner newScanner = new Scanner();
			newScanner.ConfigName = Package.Name;
			// The name is the staging prefix, the package name and today's date in yyyy.MM.dd
			// form, with no extension, unlike the name EmailStagingPackage builds.
			newScanner.ConfigFileName = DorriLiaRes.StagingPackage + Package.Name + "_" + DateTime.Now.ToString("yyyy.MM.dd");
			newScanner.Notes = Package.Notes.Trim();
			newScanner.ConfigFileVersion=Package.Version;
            
			// If building FileInfo or reading its write time throws, for example on a null or
			// malformed path, the date falls back to DateTime.MinValue and the build goes on.
			try
			{
				newScanner.ConfigFileModifiedDate = new FileInfo(Package.Filename).LastWriteTime;
			}
			catch(Exception ex)
			{
                newScanner.ConfigFileModifiedDate = DateTime.MinValue;
				logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetSFDScannerDOM) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
			}

			ParameterGroup devices = new ParameterGroup();
			devices.UIType = "DEFAULT";
			devices.Name = "DEV";
			devices.Title = "Devices";

			ParameterItem symbologyCategoryItem = new ParameterItem();
			symbologyCategoryItem.ItemType = GlobalEnumerations.NGItemTypes.Group;

			ParameterItem levelItem = new ParameterItem();
			levelItem.ItemType = GlobalEnumerations.NGItemTypes.Group;

			ParameterItem devicesItem = new ParameterItem();
			devicesItem.ItemType = GlobalEnumerations.NGItemTypes.Group;

			ParameterGroup symbologyCategory = new ParameterGroup();
			symbologyCategory.Name = Categories.SYMBOLOGIES.ToString();
			symbologyCategory.UIType = "CATEGORY";
			symbologyCategory.Title = "CAT-SYMBOLOGIES";
            
			symbologyCategory.Items.Add(levelItem);

			// itemDummy holds the devices group below the symbology category.
			ParameterGroup itemDummy = new ParameterGroup();
			itemDummy.Name = Categories.SYMBOLOGIES.ToString();
			itemDummy.UIType = "DEFAULT";
			itemDummy.Title = "CAT-LEVEL-SYMBOLOGIES";
			itemDummy.Items.Add(devicesItem);
			
			symbologyCategoryItem.Item = symbologyCategory;
			levelItem.Item = itemDummy;
			devicesItem.Item = devices;
			newScanner.ScannerParameters.Add(symbologyCategoryItem);

			// Numbers the device groups from 1 in rule order, so the second rule's group is titled
			// with the device group text followed by " 2".
			Int32 counter = 1;
			// This raw group must exist before GetNewSFDItem runs, because that helper looks up
			// RawParameterGroups by the category name to store each row.
			newScanner.RawParameterGroups.Add(Categories.SYMBOLOGIES.ToString(), new RawParameterGroup("SYMBOLOGY", DorriLiaRes.DeviceGroups));
            
			List<string> listofDeviceGroupTitle = new List<string>();
			
			foreach (SMSRule rule in Package.Rules)
			{
				ParameterItem deviceItem = new ParameterItem();
				deviceItem.ItemType = GlobalEnumerations.NGItemTypes.Group;
				ParameterGroup deviceDetail = new ParameterGroup();

				deviceDetail.Title = DorriLiaRes.DeviceGroup + " " + counter.ToString();
				listofDeviceGroupTitle.Add(deviceDetail.Title +Environment.NewLine);
				deviceDetail.ShowTitle = true;
				deviceDetail.UIType = "DEFAULT";

				// A rule with no plugin, or with an unavailable plugin, gets a single Not Selected
				// plugin row. Otherwise its rows follow: the plugin, its models, the configuration
				// source and, when firmware download is on, the firmware.
				if (rule.Plugin == null || !rule.Plugin.IsAvailable)
				{
					deviceDetail.Items.Add(GetNewSFDItem(DorriLiaRes.PlugIn, DorriLiaRes.NotSelected, newScanner, Categories.SYMBOLOGIES, deviceDetail.Title));
				}
				else
				{
					deviceDetail.Items.Add(GetNewSFDItem(DorriLiaRes.PlugIn, rule.Plugin.Family + "-" + rule.Plugin.Name, newScanner, Categories.SYMBOLOGIES, deviceDetail.Title));

					foreach (string modelItem in rule.Plugin.Models)
					{
						// Only a model equal to Models[0] gets the Supported Models label; the
						// other rows get a blank title so they read as continuation lines under
						// it.
						deviceDetail.Items.Add(GetNewSFDItem((rule.Plugin.Models[0] == modelItem) ? DorriLiaRes.SupportedModels : " ", modelItem, newScanner, Categories.SYMBOLOGIES, deviceDetail.Title));
					}

					if (rule.EnableConfigureScanner)
					{
						// Shows only the file-name part of ConfigFileSource; rules without their
						// own configuration are listed as factory defaults, in line with the
						// defaults file SaveSFDPackageToFile writes for them.
						deviceDetail.Items.Add(GetNewSFDItem(DorriLiaRes.ConfigurationFile, Path.GetFileName(rule.ConfigFileSource), newScanner, Categories.SYMBOLOGIES, deviceDetail.Title));
					}
					else
					{
						deviceDetail.Items.Add(GetNewSFDItem(DorriLiaRes.ConfigurationFile, DorriLiaRes.FactoryDefaults, newScanner, Categories.SYMBOLOGIES, deviceDetail.Title));						
					}

					if (rule.EnableFirmwareDownload)
					{
						deviceDetail.Items.Add(GetNewSFDItem(DorriLiaRes.UpdateFirmwareTo, rule.Plugin.FullName + " (" + rule.Plugin.Firmware + ")", newScanner, Categories.SYMBOLOGIES, deviceDetail.Title));
					}
				}
                deviceItem.Item = deviceDetail;
				devices.Items.Add(deviceItem);
				counter++;
			}

			logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.GetSFDScannerDOM) + DorriLiaRes.GetaScannerObjectForTheReportingModuleBasedOnTheSMSPackage);
			return newScanner;
		}

		/// <summary>
		/// Creates a string parameter row whose current and default values are the same, registers
		/// it in the category's raw group and in RawParameterDictionary, and returns it wrapped in
		/// a ParameterItem; the Path argument carries the device group title.
		/// </summary>
		private ParameterItem GetNewSFDItem(string Name, string Value, Scanner targetScanner, Categories Category, string Path)
		{
			ParameterItem item = new ParameterItem();
			item.ItemType = GlobalEnumerations.NGItemTypes.Parameter;
			Parameter para = new Parameter();
			// IDs come from the dictionary size, so with three entries already present the new ID
			// is "4"; they stay unique only while no other key in RawParameterDictionary collides
			// with that count.
			para.ID = (targetScanner.RawParameterDictionary.Count + 1).ToString();
			para.Title = Name;
			para.AbsolutePath = Path;
			para.CurrentValue = new ParameterValue(Value, Value);
			para.DefaultValue = new ParameterValue(Value, Value);
			para.IsRealParameter = true;
			para.UIType = "STRING";
			para.Permission = "R W P";
			para.ValueType = "STRING";
			targetScanner.RawParameterGroups[Category.ToString()].Parameters.Add(para);
			targetScanner.RawParameterDictionary.Add(para.ID, para);
			item.Item = para;
			return item;
		}
	
		/// <summary>
		/// These explicit interface members forward to pluginManager and can be reached only
		/// through an ISFDApplicationManagerHelper reference.
		/// </summary>
		MetadataInformation ISFDApplicationManagerHelper.ReadMetadataDatInfo(string pluginPath)
		{
			return this.pluginManager.ReadMetadataDatInfo(pluginPath);
		}

		bool ISFDApplicationManagerHelper.IsFirmwareFileValid(FileInfo fileinfo, string hashFromMetadata)
		{
			return this.pluginManager.IsFirmwareValid(fileinfo, hashFromMetadata);
		}
	
		/// <summary>
		/// Decodes a given SCannerObject with a given Synapse cable configuration buffer.
		/// </summary>
		public bool DecodeSynapseBuffer(Scanner ScannerObject, string SynapseBuffer)
		{
			// Starts as an empty group, so GetCableNameForID returns "" for every ID when the
			// scanner has no CABLE category or no group with UIType CABLE inside it.
			ParameterGroup cableConfigParameterGroup = new ParameterGroup();
			foreach (ParameterItem categoryItem in ScannerObject.ScannerParameters)
			{
				// Only the first top-level group named CABLE is searched; the outer break ends the
				// search there even when no CABLE-typed subgroup was found.
				if (categoryItem.ItemType == GlobalEnumerations.NGItemTypes.Group && ((ParameterGroup)categoryItem.Item).Name == "CABLE")  // find the Cable Config group
				{
					foreach (ParameterItem groupItem in ((ParameterGroup)categoryItem.Item).Items)
					{
						if (groupItem.ItemType == GlobalEnumerations.NGItemTypes.Group && ((ParameterGroup)groupItem.Item).UIType == "CABLE") // find the reprogrammable cable group
						{
							cableConfigParameterGroup = ((ParameterGroup)groupItem.Item);
							break;
						}
					}
					break;
				}
			}

			// Decoding runs when the scanner defines parameter 135 or a buffer was passed.
			// Parameter 135 wins when present, and the SynapseBuffer argument is then ignored.
			// With neither, only the scan of changed cable parameters below runs.
			if (ScannerObject.RawParameterDictionary.ContainsKey("135") || SynapseBuffer != string.Empty)
			{
				try
				{
					Dictionary<int, string> returnSettings = new Dictionary<int, string>();
					if (ScannerObject.RawParameterDictionary.ContainsKey("135"))
					{
						// The default value of 135 goes through FillBuffer and then
						// AddDefaultCables before the trimmed current value is decoded into an
						// ID-to-value map.
						string defValue = ScannerObject.RawParameterDictionary["135"].DefaultValue.Value;
						defValue = FillBuffer(defValue);
						AddDefaultCables(defValue, ScannerObject);
						string curValue = ScannerObject.RawParameterDictionary["135"].CurrentValue.Value.Trim();
						returnSettings = this.synapseCodec.GetCableConfiguration(curValue, "1.0");				
					}
					else
					{
						returnSettings = this.synapseCodec.GetCableConfiguration(SynapseBuffer.Trim(), "1.0");
					}

					// Each decoded ID is credited to the cable subgroup that contains it, and that
					// cable takes the first empty slot among ConfiguredCables 1, 2 and 3. For IDs
					// from cables A, A and B, slot 1 gets A and slot 2 gets B. A fourth cable is
					// not recorded, though its values are still applied. An ID in no cable group
					// yields "", which is never recorded.
					foreach (int id in returnSettings.Keys)
					{
						string cableName = GetCableNameForID(cableConfigParameterGroup, id);
						if (!ScannerObject.ConfiguredCables.ContainsValue(cableName))
						{
							if (ScannerObject.ConfiguredCables[1] == "")
							{
								ScannerObject.ConfiguredCables[1] = cableName;
							}
							else if (ScannerObject.ConfiguredCables[2] == "")
							{
								ScannerObject.ConfiguredCables[2] = cableName;
							}
							else if (ScannerObject.ConfiguredCables[3] == "")
							{
								ScannerObject.ConfiguredCables[3] = cableName;
							}
						}
						// Decoded values for IDs the scanner does not define are dropped.
						if (ScannerObject.RawParameterDictionary.ContainsKey(id.ToString()))
						{
							ScannerObject.RawParameterDictionary[id.ToString()].SetCurrentValue(returnSettings[id]);
						}
					}

					// due to v6.0.27- of the flash, there are two kinds of decoding algorithm existed, one has v0 directive, and 
					// the other has v1. For the v0 source of cable directive, reset the Host and Cable type to 0 if its value is unsupported. 
					Parameter cableTypePara = null;
					if (ScannerObject.RawParameterDictionary.TryGetValue("45001", out cableTypePara))
					{
						// If "0" is not an allowed key, the value of the first ParaValues entry is
						// used instead; an empty ParaValues leaves the current value as it is.
						if (cableTypePara.ParaValues.Count > 0 && (!cableTypePara.ParaValues.ContainsKey(cableTypePara.CurrentValue.Value)))
						{
							if (cableTypePara.ParaValues.ContainsKey("0"))
							{
								cableTypePara.SetCurrentValue("0");
							}
							else
							{
								cableTypePara.SetCurrentValue(cableTypePara.ParaValues.First().Value);
							}
						}
					}

					logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.DecodeSynapseBuffer));
				}
				catch (BufferDecodingFailedException ex)
				{
					logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.DecodeSynapseBuffer) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
					throw;
				}
				catch (Exception ex)
				{
					logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.DecodeSynapseBuffer) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
					throw;
				}
			}
			// Runs whether or not a buffer was decoded. Each parameter from 45000 to 49999 whose
			// current value differs from its default marks its cable as configured, by the same
			// slot rule as above.
			foreach (Parameter param in ScannerObject.RawParameterDictionary.Values)
			{
				int paraID = 0;
				// A non-numeric ID parses to 0 and so falls outside the cable range.
				int.TryParse(param.ID, out paraID);
                if (paraID >= 45000 && paraID <= 49999 && param.CurrentValue.Value != param.DefaultValue.Value)
				{
					string cableName = GetCableNameForID(cableConfigParameterGroup, paraID);
					if (!ScannerObject.ConfiguredCables.ContainsValue(cableName))
					{
						if (ScannerObject.ConfiguredCables[1] == "")
						{
							ScannerObject.ConfiguredCables[1] = cableName;
						}
						else if (ScannerObject.ConfiguredCables[2] == "")
						{
							ScannerObject.ConfiguredCables[2] = cableName;
						}
						else if (ScannerObject.ConfiguredCables[3] == "")
						{
							ScannerObject.ConfiguredCables[3] = cableName;
						}
					}
				}
			}


            // Check if parameter 383 is supported in this scanner.
            // If it is supported, map its host type to a cable name and use it
            // as RebootDefaultCable when the scanner has that cable group.
            if (ScannerObject.RawParameterDictionary.ContainsKey("383"))
            {
                // A non-numeric value parses to 0 and is looked up like any other host type.
                // RebootDefaultCable is set only when the mapped cable name also exists as a group
                // in the scanner's parameter tree; otherwise it keeps its previous value.
                int interfaceType = 0;
                int.TryParse(ScannerObject.RawParameterDictionary["383"].CurrentValue.Value, out interfaceType);
                Dictionary<int, string> interfaceTypeMapping = GlobalEnumerations.HostTypeMapping();
                if (interfaceTypeMapping.ContainsKey(interfaceType))
                {
                    if (ScannerObject.SearchScannerParaGroup(ScannerObject.ScannerParameters, interfaceTypeMapping[interfaceType]) != null)
                    {
                        ScannerObject.RebootDefaultCable = interfaceTypeMapping[interfaceType];
                    }
                }
            }

            return true;
		}

		/// <summary>
		/// A recursive search that returns the name of the direct subgroup whose subtree holds a
		/// parameter with the given ID, or "" when none does. Deeper calls return "found" or a
		/// nested name, which callers only test for being non-empty. For example, CABLE &gt; USB
		/// &gt; Advanced &gt; 45010 gives "USB". A match sitting directly in CableGroup returns
		/// "found" itself. Unnamed subgroups are renamed to the Untitled text as they are visited.
		/// </summary>
		private string GetCableNameForID(ParameterGroup CableGroup, int paraID)
		{
			foreach (ParameterItem childItem in CableGroup.Items)
			{
				if (childItem.ItemType == GlobalEnumerations.NGItemTypes.Group)
				{
					ParameterGroup subGroup = ((ParameterGroup)childItem.Item);
					if (subGroup.Name == "")
					{
						subGroup.Name = DorriLiaRes.Untitled;
					}
					if (GetCableNameForID(subGroup, paraID) != "")
					{
						return subGroup.Name;
					}
				}
				if (childItem.ItemType == GlobalEnumerations.NGItemTypes.Parameter)
				{
					if (((Parameter)childItem.Item).ID == paraID.ToString().Trim())
					{
						return "found";
					}
				}
			}
			return "";
		}

		/// <summary>
		/// Encodes the cable configuration of a given scanner object into a synapse buffer.
		/// </summary>
		public string EncodeSynapseBuffer(Scanner ScannerObject)
		{
			// Stays "" when the codec throws, so an empty string is the caller's sign that
			// encoding failed.
			string synapseBuffer = "";
			Dictionary<int, string> settings = new Dictionary<int, string>();

			// The first pass collects the current value of every parameter from 45000 to 49999,
			// default or not, in the groups of the configured cables under CABLE; empty slot names
			// and cables with no matching group are skipped.
			ParameterGroup cablePG = ScannerObject.SearchScannerParaGroup(ScannerObject.ScannerParameters, "CABLE");
			if (cablePG != null)
			{
				foreach (string cableName in ScannerObject.ConfiguredCables.Values)
				{
					if (cableName.Trim() != "")
					{
						ParameterGroup cableGroup = ScannerObject.SearchScannerParaGroup(cablePG, cableName);
						if (cableGroup != null)
						{
							CreateParameterList(settings, cableGroup);
						}
					}
				}
			}

			// The second pass takes changed parameters whose ID has five characters and starts
			// with 45. A collected ID is overwritten only while its collected value still equals
			// the default, and an uncollected one is added. For example, 45010 with default "0",
			// current "2" and collected value "0" ends as "2".
			foreach (Parameter sParameter in ScannerObject.RawParameterDictionary.Values)
			{
                if (sParameter.ID.Length == 5
                    && sParameter.ID.StartsWith("45") && sParameter.CurrentValue.Value != sParameter.DefaultValue.Value)
				{
					int paraID = 0;
					if (int.TryParse(sParameter.ID, out paraID))
					{
						if (settings.ContainsKey(paraID))
						{
							if (settings[paraID] == sParameter.DefaultValue.Value)
							{
								settings[paraID] = sParameter.CurrentValue.Value;
							}
						}
						else
						{
							settings.Add(paraID, sParameter.CurrentValue.Value);
						}
					}
				}
			}

			try
			{
				// Convert the synapseCodes table into a synapse buffer.
				synapseBuffer = this.synapseCodec.GetSynapseBuffer(settings, "1.0");
				logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.EncodeSynapseBuffer) + DorriLiaRes.EncodesTheSynapseBuffer);
			}
			catch (Exception ex)
			{
				logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.EncodeSynapseBuffer) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
				synapseBuffer = "";
			}
			return synapseBuffer;
		}

		/// <summary>
		/// Walks the group tree depth first and adds each parameter from 45000 to 49999 with its
		/// current value. A repeated ID, such as one shared by two configured cables, makes Add
		/// throw, and that exception leaves EncodeSynapseBuffer because the first pass sits outside
		/// its try block.
		/// </summary>
		private void CreateParameterList(Dictionary<int, string> inputData, ParameterGroup ParameterGroup)
		{
			foreach (ParameterItem item in ParameterGroup.Items)
			{
				if (item.ItemType == GlobalEnumerations.NGItemTypes.Parameter)
				{
					Parameter para = (Parameter)item.Item;
					int id = 0;
					if (int.TryParse(para.ID, out id) && (id >= 45000 && id <= 49999))
					{
						inputData.Add(id, para.CurrentValue.Value);
					}
				}
				else if (item.ItemType == GlobalEnumerations.NGItemTypes.Group)
				{
					CreateParameterList(inputData, (ParameterGroup)item.Item);
				}
			}
		}

		/// <summary>
		/// Raised with this manager as the sender for each corruption report from pluginManager
		/// while the relay is attached.
		/// </summary>
		public event EventHandler FileCorruptionErrorRaised = null;

		/// <summary>
		/// Each call to InitPluginConfigListerners adds one subscription and each call here removes
		/// one, so unbalanced calls make the event fire more than once per report, or not at all.
		/// </summary>
		public void ReleasePluginConfigListeners()
		{
			if (this.pluginManager != null)
			{
				this.pluginManager.FileCorruptionErrorOccured -= pluginManager_FileCorruptionErrorOccured;
			}
		}

		public void InitPluginConfigListerners()
		{
			if (this.pluginManager != null)
			{
				this.pluginManager.FileCorruptionErrorOccured += pluginManager_FileCorruptionErrorOccured;
			}
		}

		/// <summary>
		/// Nothing is taken from the incoming event: a new EventArgs is sent with this manager as
		/// the sender.
		/// </summary>
		private void pluginManager_FileCorruptionErrorOccured(object sender, EventArgs e)
		{
			if (FileCorruptionErrorRaised != null)
			{
				FileCorruptionErrorRaised(this, new EventArgs());
			}			
		}
        

		/// <summary>
		/// Clones the current configuration.
		/// </summary>
		public bool CloneScanner(Scanner ScannerSource, out Scanner ScannerClone)
		{
			// Clones by a round trip through disk: the source is saved and the saved file is
			// loaded back as a new Scanner. If no file exists at the returned path, ScannerClone
			// is an empty Scanner and false is returned.
			string fileName = SaveScannerConfiguration(ScannerSource);
			if (File.Exists(fileName))
			{
				ScannerClone = GetScanner(fileName);
                // A source whose only raw group is IMAGING has its clone passed through
                // GetImageSettingsOnly.
                if (ScannerSource.RawParameterGroups.Count == 1 && ScannerSource.RawParameterGroups.ContainsKey("IMAGING"))
                    this.GetImageSettingsOnly(ScannerClone);
				logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.CloneScanner) + fileName + DorriLiaRes.FileExists);
				return true;
			}
			ScannerClone = new Scanner();
			return false;
		}

		/// <summary>
		/// Sends an email with the current 2DBarcode scanner configuration.
		/// </summary>
		public bool Email2DBarcode(Scanner ScannerObject, string FullModelName)
		{
			try 
			{
				NGPrint printFileDialogBarcode = new NGPrint();
				NGPrint printFileDialogSummaryReport = new NGPrint();

				// The barcode print dialog is built first, and a report that exceeds the 2D
				// barcode capacity ends the method with false before anything is emailed.
				// Otherwise the summary report is saved as an RTF file in the temp folder, named
				// after the family and configuration name.
				ApplicationManager.GetManager().InitializePrintDialog(ScannerObject, ref printFileDialogBarcode, true);
				ApplicationManager.GetManager().RefreshPrintDialog(ScannerObject, ref printFileDialogBarcode, true);
				if (ApplicationManager.GetManager().BarcodeReportObj.Exceed2DbarcodeCapacity)
				{
					return false;
				}

				ApplicationManager.GetManager().InitializeSummaryReportPrintDialog(ScannerObject, ref printFileDialogSummaryReport, true);
				ApplicationManager.GetManager().RefreshSummaryReportPrintDialog(ScannerObject, ref printFileDialogSummaryReport);
				ApplicationManager.GetManager().SaveSummaryReport(Paths.Temp + DorriLiaRes.ParameterSettings + ScannerObject.Family + "_" + ScannerObject.ConfigName + ".rtf");

				EmailClient emailClient = new EmailClient();

				ArrayList attachmentList = new ArrayList();

				string tempBody = VendorInfo.GetString(VendorInfo.StringKey.Using2DBarcodeTemplate);
				tempBody = tempBody.Replace("%scannermodel%", FullModelName).Replace("%configfilename%", Path.GetFileNameWithoutExtension(ScannerObject.ConfigFileName)).Replace("%configfilemodifieddate%", ScannerObject.ConfigFileModifiedDate.ToString()).Replace("%pluginname%", ScannerObject.Plugin.FullNameEx);

				// Every file in the barcode image folder under the system temp path is attached,
				// together with the RTF report when it exists.
				if (Directory.Exists(Path.GetTempPath() + "123Scan2BarcodeImages"))
				{
					foreach (string barcodeOfScanner in Directory.GetFiles(Path.GetTempPath() + "123Scan2BarcodeImages"))
					{
						attachmentList.Add(barcodeOfScanner);
					}
					logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.Email2DBarcode) + DorriLiaRes.DirectoryExists);
				}

				if (File.Exists(Paths.Temp + DorriLiaRes.ParameterSettings + ScannerObject.Family + "_" + ScannerObject.ConfigName + ".rtf"))
				{
					attachmentList.Add(Paths.Temp + DorriLiaRes.ParameterSettings + ScannerObject.Family + "_" + ScannerObject.ConfigName + ".rtf");
					logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.Email2DBarcode) + DorriLiaRes.FileExists);
				}

				emailClient.SendEmail(new ArrayList(), Path.GetFileNameWithoutExtension(ScannerObject.ConfigFileName), attachmentList, tempBody);

				// After sending, the image folder and the RTF file are deleted. Any exception,
				// including one during deletion, is logged at Info level and makes the result
				// false, even when the email has already gone out.
				foreach (string dir in Directory.GetDirectories(Path.GetTempPath(), "123Scan2BarcodeImages"))
				{
					Directory.Delete(dir, true);
				}

				if (File.Exists(Paths.Temp + DorriLiaRes.ParameterSettings + ScannerObject.Family + "_" + ScannerObject.ConfigName + ".rtf"))
				{
					logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.Email2DBarcode) + DorriLiaRes.FileExists);
					File.Delete(Paths.Temp + DorriLiaRes.ParameterSettings + ScannerObject.Family + "_" + ScannerObject.ConfigName + ".rtf");
				}
				logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.Email2DBarcode) + DorriLiaRes.EmailThe2DBarcodesOfTheCurrentConfiguration);
			}
			catch (Exception ex)
			{
				logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.Email2DBarcode) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Sends an email with the current scanner configuration.
		/// </summary>
		public bool EmailScannerConfiguration(Scanner ScannerObject)
		{
			try
			{
				// The name, path and modified date are captured here and written back after the
				// save below, so the object keeps them whatever the save does to them.
				string fileName = Path.GetFileNameWithoutExtension(ScannerObject.ConfigFileName);
				string filePath = ScannerObject.ConfigFileName;
				DateTime fileDate = ScannerObject.ConfigFileModifiedDate;

				string tempBody = VendorInfo.GetString(VendorInfo.StringKey.ScannerConfigurationTemplate);
				tempBody = tempBody.Replace("%family%", ScannerObject.Family).Replace("%configfilename%", Path.GetFileName(ScannerObject.ConfigFileName)).Replace("%configname%", ScannerObject.ConfigName).Replace("%version%", ScannerObject.ConfigFileVersion).Replace("%configfilemodifieddate%", ScannerObject.ConfigFileModifiedDate.ToString()).Replace("%pluginname%", ScannerObject.Plugin.FullNameEx).Replace("%notes%",ScannerObject.Notes);

				// The copy to attach goes into the temp folder under the configuration file's
				// name. An existing file is deleted and rewritten; if that throws, a temp-file
				// protocol save is used and its returned path is attached instead. When no file
				// existed, an error is logged and the file is saved directly.
				string configurationFile = Paths.Temp + "\\" + Path.GetFileName(ScannerObject.ConfigFileName);

				if (File.Exists(configurationFile))
				{
					try
					{
						File.Delete(configurationFile);
						this.SaveScannerConfiguration(ScannerObject, configurationFile);
						logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.EmailScannerConfiguration) + DorriLiaRes.FileDeleted);
					}
					catch (Exception ex)
					{
						logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.EmailScannerConfiguration) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
						configurationFile = SaveScannerConfiguration(ScannerObject, GlobalEnumerations.EConfigurationProtocols.TempFile);
					}
				}
				else
				{
					logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.EmailScannerConfiguration) + DorriLiaRes.Exception + DorriLiaRes.Colon + DorriLiaRes.FileNotExists);
					SaveScannerConfiguration(ScannerObject, configurationFile);
				}

				ScannerObject.ConfigFileModifiedDate = fileDate;
				ScannerObject.ConfigFileName = filePath;

				EmailClient emailClient = new EmailClient();

				ArrayList attachmentList = new ArrayList();
				attachmentList.Add(configurationFile);

				// The subject joins the family, the original file name without extension and a
				// message text; any exception in the method makes it return false.
				emailClient.SendEmail(new ArrayList(), ScannerObject.Family + " - " + fileName + " " + DorriLiaRes.ConfigurationOptions_Message, attachmentList, tempBody);
				logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.EmailScannerConfiguration) + DorriLiaRes.EmailTheCurrentScannerConfigurationViaLocalMailclient);
			}
			catch (Exception ex)
			{
				logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.EmailScannerConfiguration) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
				return false;
			}
			return true;
		}
	}
}
