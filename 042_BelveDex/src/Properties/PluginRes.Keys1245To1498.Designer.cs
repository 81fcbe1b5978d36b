namespace BelveDex.Properties {
    
    
    public partial class PluginRes {
        
        /// <summary>
        ///   Looks up a localized string similar to Continue building project. Do you want to proceed?.
        /// </summary>
        public static string K_1245 {
            get {
                return ResourceManager.GetString("K_1245", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Title.
        /// </summary>
        public static string K_1246 {
            get {
                return ResourceManager.GetString("K_1246", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New ModalDialog.
        /// </summary>
        public static string K_1247 {
            get {
                return ResourceManager.GetString("K_1247", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Forms Page.
        /// </summary>
        public static string K_1248 {
            get {
                return ResourceManager.GetString("K_1248", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Custom Title.
        /// </summary>
        public static string K_1249 {
            get {
                return ResourceManager.GetString("K_1249", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string K_125 {
            get {
                return ResourceManager.GetString("K_125", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Custom Page.
        /// </summary>
        public static string K_1250 {
            get {
                return ResourceManager.GetString("K_1250", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New non UserControl.
        /// </summary>
        public static string K_1251 {
            get {
                return ResourceManager.GetString("K_1251", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Filter Panel.
        /// </summary>
        public static string K_1252 {
            get {
                return ResourceManager.GetString("K_1252", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Data Table.
        /// </summary>
        public static string K_1253 {
            get {
                return ResourceManager.GetString("K_1253", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order By Key.
        /// </summary>
        public static string K_1254 {
            get {
                return ResourceManager.GetString("K_1254", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order By Lkey.
        /// </summary>
        public static string K_1255 {
            get {
                return ResourceManager.GetString("K_1255", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Associate column in current view into default page content found in current view.
        /// </summary>
        public static string K_1256 {
            get {
                return ResourceManager.GetString("K_1256", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filter Panel Content.
        /// </summary>
        public static string K_1257 {
            get {
                return ResourceManager.GetString("K_1257", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Table.
        /// </summary>
        public static string K_1258 {
            get {
                return ResourceManager.GetString("K_1258", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Field(s).
        /// </summary>
        public static string K_1259 {
            get {
                return ResourceManager.GetString("K_1259", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Session Mode.
        /// </summary>
        public static string K_126 {
            get {
                return ResourceManager.GetString("K_126", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Associations.
        /// </summary>
        public static string K_1260 {
            get {
                return ResourceManager.GetString("K_1260", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New force readonly.
        /// </summary>
        public static string K_1261 {
            get {
                return ResourceManager.GetString("K_1261", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Column Notification ({0},{1}).
        /// </summary>
        public static string K_1262 {
            get {
                return ResourceManager.GetString("K_1262", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New WorkSpace ({0},{1}).
        /// </summary>
        public static string K_1263 {
            get {
                return ResourceManager.GetString("K_1263", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Screen Events.
        /// </summary>
        public static string K_1264 {
            get {
                return ResourceManager.GetString("K_1264", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property List.
        /// </summary>
        public static string K_1265 {
            get {
                return ResourceManager.GetString("K_1265", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method List.
        /// </summary>
        public static string K_1266 {
            get {
                return ResourceManager.GetString("K_1266", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Websheet Designer data.
        /// </summary>
        public static string K_1267 {
            get {
                return ResourceManager.GetString("K_1267", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export design as User solution.
        /// </summary>
        public static string K_1268 {
            get {
                return ResourceManager.GetString("K_1268", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export design and new layouts as Application solution.
        /// </summary>
        public static string K_1269 {
            get {
                return ResourceManager.GetString("K_1269", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        public static string K_127 {
            get {
                return ResourceManager.GetString("K_127", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Websheet Designer Data.
        /// </summary>
        public static string K_1270 {
            get {
                return ResourceManager.GetString("K_1270", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export all Websheets from site library.
        /// </summary>
        public static string K_1271 {
            get {
                return ResourceManager.GetString("K_1271", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export current Websheets from site library.
        /// </summary>
        public static string K_1272 {
            get {
                return ResourceManager.GetString("K_1272", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Websheets from site library as &apos;YYYYMMDDHHNN&apos; versions (&apos;previous&apos; data).
        /// </summary>
        public static string K_1273 {
            get {
                return ResourceManager.GetString("K_1273", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Websheets data.
        /// </summary>
        public static string K_1274 {
            get {
                return ResourceManager.GetString("K_1274", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run Design.
        /// </summary>
        public static string K_1275 {
            get {
                return ResourceManager.GetString("K_1275", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear.
        /// </summary>
        public static string K_1276 {
            get {
                return ResourceManager.GetString("K_1276", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projects list.
        /// </summary>
        public static string K_1277 {
            get {
                return ResourceManager.GetString("K_1277", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string K_1278 {
            get {
                return ResourceManager.GetString("K_1278", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste.
        /// </summary>
        public static string K_1279 {
            get {
                return ResourceManager.GetString("K_1279", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section.
        /// </summary>
        public static string K_128 {
            get {
                return ResourceManager.GetString("K_128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update File.
        /// </summary>
        public static string K_1280 {
            get {
                return ResourceManager.GetString("K_1280", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re-initializing the interpreter to clear memory, please wait.
        /// </summary>
        public static string K_1281 {
            get {
                return ResourceManager.GetString("K_1281", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to moveCodeToExternal.cmd.
        /// </summary>
        public static string K_1282 {
            get {
                return ResourceManager.GetString("K_1282", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to moveCodeFromExternal.cmd.
        /// </summary>
        public static string K_1283 {
            get {
                return ResourceManager.GetString("K_1283", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LastOpenedPath.
        /// </summary>
        public static string K_1284 {
            get {
                return ResourceManager.GetString("K_1284", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External.
        /// </summary>
        public static string K_1285 {
            get {
                return ResourceManager.GetString("K_1285", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create File Definition.
        /// </summary>
        public static string K_1286 {
            get {
                return ResourceManager.GetString("K_1286", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Hashtag.
        /// </summary>
        public static string K_1287 {
            get {
                return ResourceManager.GetString("K_1287", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ko-kr.
        /// </summary>
        public static string K_1288 {
            get {
                return ResourceManager.GetString("K_1288", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shared.
        /// </summary>
        public static string K_1289 {
            get {
                return ResourceManager.GetString("K_1289", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string K_129 {
            get {
                return ResourceManager.GetString("K_129", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Class Definition or ActionLogic.
        /// </summary>
        public static string K_1290 {
            get {
                return ResourceManager.GetString("K_1290", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Class cannot be executed, the project cannot be compiled!.
        /// </summary>
        public static string K_1291 {
            get {
                return ResourceManager.GetString("K_1291", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arrow.
        /// </summary>
        public static string K_1292 {
            get {
                return ResourceManager.GetString("K_1292", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Library Maintenance.
        /// </summary>
        public static string K_1293 {
            get {
                return ResourceManager.GetString("K_1293", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file will be overwritten, are you sure you want to continue?{0}This message can be disabled in settings..
        /// </summary>
        public static string K_1294 {
            get {
                return ResourceManager.GetString("K_1294", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current user{0}.
        /// </summary>
        public static string K_1295 {
            get {
                return ResourceManager.GetString("K_1295", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refreshing settings.
        /// </summary>
        public static string K_1296 {
            get {
                return ResourceManager.GetString("K_1296", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logging sql user in at.
        /// </summary>
        public static string K_1297 {
            get {
                return ResourceManager.GetString("K_1297", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating plugin project folder if it doesn&apos;t already exist.
        /// </summary>
        public static string K_1298 {
            get {
                return ResourceManager.GetString("K_1298", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selecting solution file to open.
        /// </summary>
        public static string K_1299 {
            get {
                return ResourceManager.GetString("K_1299", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add OnUpdateESignFactory to Group_A_Save method.
        /// </summary>
        public static string K_13 {
            get {
                return ResourceManager.GetString("K_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to to set in action span.
        /// </summary>
        public static string K_130 {
            get {
                return ResourceManager.GetString("K_130", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set archive compatible UOW type to none (unsafe).
        /// </summary>
        public static string K_1300 {
            get {
                return ResourceManager.GetString("K_1300", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plugin Project Files.
        /// </summary>
        public static string K_1301 {
            get {
                return ResourceManager.GetString("K_1301", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Settings Files.
        /// </summary>
        public static string K_1302 {
            get {
                return ResourceManager.GetString("K_1302", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copying external settings between domains.
        /// </summary>
        public static string K_1303 {
            get {
                return ResourceManager.GetString("K_1303", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy solution file to plugin project folder.
        /// </summary>
        public static string K_1304 {
            get {
                return ResourceManager.GetString("K_1304", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click{0}&quot;{1}&quot;{0}to enable auto-completion..
        /// </summary>
        public static string K_1305 {
            get {
                return ResourceManager.GetString("K_1305", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to for plugin project folder.
        /// </summary>
        public static string K_1306 {
            get {
                return ResourceManager.GetString("K_1306", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changes to the name of the process type owner key or requirement to insert new record cannot be overridden for existing process type..
        /// </summary>
        public static string K_1307 {
            get {
                return ResourceManager.GetString("K_1307", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check out project which have not been explicitly listed, selective compile might not work as expected when there are inter-dependencies between the projects!.
        /// </summary>
        public static string K_1308 {
            get {
                return ResourceManager.GetString("K_1308", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No active project settings or custom project applied..
        /// </summary>
        public static string K_1309 {
            get {
                return ResourceManager.GetString("K_1309", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key fields for the table are invalid!.
        /// </summary>
        public static string K_131 {
            get {
                return ResourceManager.GetString("K_131", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Showing help for DateTime fields.
        /// </summary>
        public static string K_1310 {
            get {
                return ResourceManager.GetString("K_1310", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please review pre-requisites for External Settings to function properly.{0}Missing references can cause challenges with intellisense not working as expected..
        /// </summary>
        public static string K_1311 {
            get {
                return ResourceManager.GetString("K_1311", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  and server.
        /// </summary>
        public static string K_1312 {
            get {
                return ResourceManager.GetString("K_1312", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter short name of field.
        /// </summary>
        public static string K_1313 {
            get {
                return ResourceManager.GetString("K_1313", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file is already open in the editor, close the file in the editor and try again.
        /// </summary>
        public static string K_1314 {
            get {
                return ResourceManager.GetString("K_1314", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start an HRLink session in order to use this feature.
        /// </summary>
        public static string K_1315 {
            get {
                return ResourceManager.GetString("K_1315", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing Existing Design.
        /// </summary>
        public static string K_1316 {
            get {
                return ResourceManager.GetString("K_1316", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select some text to paste text at current cursor position instead..
        /// </summary>
        public static string K_1317 {
            get {
                return ResourceManager.GetString("K_1317", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to for solution files into plugin project folder.
        /// </summary>
        public static string K_1318 {
            get {
                return ResourceManager.GetString("K_1318", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy files into plugin project folder.
        /// </summary>
        public static string K_1319 {
            get {
                return ResourceManager.GetString("K_1319", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add OnVerifyESignFactory to OnValidateData method.
        /// </summary>
        public static string K_132 {
            get {
                return ResourceManager.GetString("K_132", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Development UOW exception.
        /// </summary>
        public static string K_1320 {
            get {
                return ResourceManager.GetString("K_1320", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Solutions Info.
        /// </summary>
        public static string K_1321 {
            get {
                return ResourceManager.GetString("K_1321", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Released Solutions Info.
        /// </summary>
        public static string K_1322 {
            get {
                return ResourceManager.GetString("K_1322", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Freeze Solutions Info.
        /// </summary>
        public static string K_1323 {
            get {
                return ResourceManager.GetString("K_1323", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal Glide Path Curve.
        /// </summary>
        public static string K_1324 {
            get {
                return ResourceManager.GetString("K_1324", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scheel Glide Path Curve.
        /// </summary>
        public static string K_1325 {
            get {
                return ResourceManager.GetString("K_1325", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hand Curve.
        /// </summary>
        public static string K_1326 {
            get {
                return ResourceManager.GetString("K_1326", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linear.
        /// </summary>
        public static string K_1327 {
            get {
                return ResourceManager.GetString("K_1327", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incorrect password.  {0} Try again{1}.
        /// </summary>
        public static string K_1328 {
            get {
                return ResourceManager.GetString("K_1328", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string K_1329 {
            get {
                return ResourceManager.GetString("K_1329", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sure the Websheet Library folder is configured correctly.
        /// </summary>
        public static string K_133 {
            get {
                return ResourceManager.GetString("K_133", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Op Code.
        /// </summary>
        public static string K_1330 {
            get {
                return ResourceManager.GetString("K_1330", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hide Op Code.
        /// </summary>
        public static string K_1331 {
            get {
                return ResourceManager.GetString("K_1331", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Source Files.
        /// </summary>
        public static string K_1332 {
            get {
                return ResourceManager.GetString("K_1332", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hide Source Files.
        /// </summary>
        public static string K_1333 {
            get {
                return ResourceManager.GetString("K_1333", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attempting to restore update script at{0}&quot;{1}&quot;.
        /// </summary>
        public static string K_1334 {
            get {
                return ResourceManager.GetString("K_1334", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attempting to restore rename script at{0}&quot;{1}&quot;.
        /// </summary>
        public static string K_1335 {
            get {
                return ResourceManager.GetString("K_1335", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a match in the list to view details for the selection..
        /// </summary>
        public static string K_1336 {
            get {
                return ResourceManager.GetString("K_1336", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load list of source Websheets designer files before comparing timestamps.
        /// </summary>
        public static string K_1337 {
            get {
                return ResourceManager.GetString("K_1337", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Tab Tile.
        /// </summary>
        public static string K_1338 {
            get {
                return ResourceManager.GetString("K_1338", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Render tab in current page.
        /// </summary>
        public static string K_1339 {
            get {
                return ResourceManager.GetString("K_1339", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scroll Top.
        /// </summary>
        public static string K_134 {
            get {
                return ResourceManager.GetString("K_134", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Render tab in a tab panel under new page.
        /// </summary>
        public static string K_1340 {
            get {
                return ResourceManager.GetString("K_1340", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate tab content without tabpanel and nav tabs item.
        /// </summary>
        public static string K_1341 {
            get {
                return ResourceManager.GetString("K_1341", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base rule on keywords in constant/text.
        /// </summary>
        public static string K_1342 {
            get {
                return ResourceManager.GetString("K_1342", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base rule on partial keyword matches in constant/text.
        /// </summary>
        public static string K_1343 {
            get {
                return ResourceManager.GetString("K_1343", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save target server name in user settings.
        /// </summary>
        public static string K_1344 {
            get {
                return ResourceManager.GetString("K_1344", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regenerated plugin project for {0}.
        /// </summary>
        public static string K_1345 {
            get {
                return ResourceManager.GetString("K_1345", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source folder in DevMainWindow needs to be configured!.
        /// </summary>
        public static string K_1346 {
            get {
                return ResourceManager.GetString("K_1346", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Targeting {0}.
        /// </summary>
        public static string K_1347 {
            get {
                return ResourceManager.GetString("K_1347", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The image provided is not valid, please try again..
        /// </summary>
        public static string K_1348 {
            get {
                return ResourceManager.GetString("K_1348", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to incl-menu.
        /// </summary>
        public static string K_1349 {
            get {
                return ResourceManager.GetString("K_1349", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find and replace text in {0} text boxes (if applicable).
        /// </summary>
        public static string K_135 {
            get {
                return ResourceManager.GetString("K_135", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate HTML and JS for tab, with or without containers.
        /// </summary>
        public static string K_1350 {
            get {
                return ResourceManager.GetString("K_1350", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to js only.
        /// </summary>
        public static string K_1351 {
            get {
                return ResourceManager.GetString("K_1351", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate custom js for tab, i.e. intercept the tab index change event.
        /// </summary>
        public static string K_1352 {
            get {
                return ResourceManager.GetString("K_1352", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start looking for text at the beginning in text area.
        /// </summary>
        public static string K_1353 {
            get {
                return ResourceManager.GetString("K_1353", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update all archive 2 UOWs to unsafe.
        /// </summary>
        public static string K_1354 {
            get {
                return ResourceManager.GetString("K_1354", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        public static string K_1355 {
            get {
                return ResourceManager.GetString("K_1355", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update iCAARPT archive 2 default UOW to unsafe.
        /// </summary>
        public static string K_1356 {
            get {
                return ResourceManager.GetString("K_1356", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule and/or scripting infrastructure changes may be required to support usage from non-MAIN to MAIN (target) database..
        /// </summary>
        public static string K_1357 {
            get {
                return ResourceManager.GetString("K_1357", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transport UOWs into the targeting domain if they don&apos;t already exist.
        /// </summary>
        public static string K_1358 {
            get {
                return ResourceManager.GetString("K_1358", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transported UOWs for cross references with MAIN server.
        /// </summary>
        public static string K_1359 {
            get {
                return ResourceManager.GetString("K_1359", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Websheet Administrator.
        /// </summary>
        public static string K_136 {
            get {
                return ResourceManager.GetString("K_136", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UOW cross reference script generated.
        /// </summary>
        public static string K_1360 {
            get {
                return ResourceManager.GetString("K_1360", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UOW cross reference scripts...
        /// </summary>
        public static string K_1361 {
            get {
                return ResourceManager.GetString("K_1361", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generated cross reference for database input (view).
        /// </summary>
        public static string K_1362 {
            get {
                return ResourceManager.GetString("K_1362", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generated cross reference for database input (non-view).
        /// </summary>
        public static string K_1363 {
            get {
                return ResourceManager.GetString("K_1363", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Project Settings ID.
        /// </summary>
        public static string K_1364 {
            get {
                return ResourceManager.GetString("K_1364", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ORGSEC - Transport Release Versions.
        /// </summary>
        public static string K_1365 {
            get {
                return ResourceManager.GetString("K_1365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find and Replace.
        /// </summary>
        public static string K_1366 {
            get {
                return ResourceManager.GetString("K_1366", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generated crosss reference for createArchiveTable (view).
        /// </summary>
        public static string K_1367 {
            get {
                return ResourceManager.GetString("K_1367", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom and/or other scripting infrastructure refactoring may be required for cross environment (write) operations.  Existing impacted UOWs are shown in pink, database objects are shown in cream, missing or duplicates are shown in gray.
        /// </summary>
        public static string K_1368 {
            get {
                return ResourceManager.GetString("K_1368", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recreate table if exists.
        /// </summary>
        public static string K_1369 {
            get {
                return ResourceManager.GetString("K_1369", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger UOW and Column transport into the targeting domain if they don&apos;t already exist.
        /// </summary>
        public static string K_137 {
            get {
                return ResourceManager.GetString("K_137", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate Type (ACTVTY_TYPE).
        /// </summary>
        public static string K_1370 {
            get {
                return ResourceManager.GetString("K_1370", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate Type Code (ACTVTY_TYPE_CD).
        /// </summary>
        public static string K_1371 {
            get {
                return ResourceManager.GetString("K_1371", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert.ID (ALERT_ID).
        /// </summary>
        public static string K_1372 {
            get {
                return ResourceManager.GetString("K_1372", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AU (AU2).
        /// </summary>
        public static string K_1373 {
            get {
                return ResourceManager.GetString("K_1373", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AU (AU).
        /// </summary>
        public static string K_1374 {
            get {
                return ResourceManager.GetString("K_1374", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch Culture Job (BCTR_JOB).
        /// </summary>
        public static string K_1375 {
            get {
                return ResourceManager.GetString("K_1375", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch Culture Job Notes (BCTR_JOB_NOTES).
        /// </summary>
        public static string K_1376 {
            get {
                return ResourceManager.GetString("K_1376", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Business Service Allowance (BSVC_ALLOW).
        /// </summary>
        public static string K_1377 {
            get {
                return ResourceManager.GetString("K_1377", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch sPoint Transaction (B_POINT_TXN).
        /// </summary>
        public static string K_1378 {
            get {
                return ResourceManager.GetString("K_1378", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Case (CASE_TBL).
        /// </summary>
        public static string K_1379 {
            get {
                return ResourceManager.GetString("K_1379", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyberdollars Allowed Station (CBDLRS_ALLOW_STAT).
        /// </summary>
        public static string K_138 {
            get {
                return ResourceManager.GetString("K_138", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cost Sharing Schedule (COST_SHR_SCHD).
        /// </summary>
        public static string K_1380 {
            get {
                return ResourceManager.GetString("K_1380", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Service Charge Item (CST_SHR_CHRG_ITEM).
        /// </summary>
        public static string K_1381 {
            get {
                return ResourceManager.GetString("K_1381", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Schedule Account (CURR_SCHD_ACC).
        /// </summary>
        public static string K_1382 {
            get {
                return ResourceManager.GetString("K_1382", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detail Location Dimension (DTL_LOC_DM).
        /// </summary>
        public static string K_1383 {
            get {
                return ResourceManager.GetString("K_1383", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detail Specimen Log Item (DTL_SPCMN_LOG_ITEM).
        /// </summary>
        public static string K_1384 {
            get {
                return ResourceManager.GetString("K_1384", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Electronic Approval (E_APPR).
        /// </summary>
        public static string K_1385 {
            get {
                return ResourceManager.GetString("K_1385", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Message (GNRL_MSG).
        /// </summary>
        public static string K_1386 {
            get {
                return ResourceManager.GetString("K_1386", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IT Request (IT_REQ).
        /// </summary>
        public static string K_1387 {
            get {
                return ResourceManager.GetString("K_1387", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Item Accounting (LINE_ITEM_ACC).
        /// </summary>
        public static string K_1388 {
            get {
                return ResourceManager.GetString("K_1388", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Item Appropriation (LINE_ITEM_APPRPTN).
        /// </summary>
        public static string K_1389 {
            get {
                return ResourceManager.GetString("K_1389", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Asset Distribution (SAY_DIST).
        /// </summary>
        public static string K_139 {
            get {
                return ResourceManager.GetString("K_139", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Character String (CHR_STING).
        /// </summary>
        public static string K_1390 {
            get {
                return ResourceManager.GetString("K_1390", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code Table - Master (CODE_TBL_MSTR).
        /// </summary>
        public static string K_1391 {
            get {
                return ResourceManager.GetString("K_1391", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code Table (CODE_TBL).
        /// </summary>
        public static string K_1392 {
            get {
                return ResourceManager.GetString("K_1392", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code Table/Monikers (DD_).
        /// </summary>
        public static string K_1393 {
            get {
                return ResourceManager.GetString("K_1393", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code Table Monikers (CODE_TBL_MNKR).
        /// </summary>
        public static string K_1394 {
            get {
                return ResourceManager.GetString("K_1394", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment (CMNT).
        /// </summary>
        public static string K_1395 {
            get {
                return ResourceManager.GetString("K_1395", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Account (CURR_ACC).
        /// </summary>
        public static string K_1396 {
            get {
                return ResourceManager.GetString("K_1396", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date (DT).
        /// </summary>
        public static string K_1397 {
            get {
                return ResourceManager.GetString("K_1397", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deobligation (DEOBLIG).
        /// </summary>
        public static string K_1398 {
            get {
                return ResourceManager.GetString("K_1398", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detail Location (DTL_LOC).
        /// </summary>
        public static string K_1399 {
            get {
                return ResourceManager.GetString("K_1399", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Populate archive tables in this view..
        /// </summary>
        public static string K_14 {
            get {
                return ResourceManager.GetString("K_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to to set in post-execution operation count.
        /// </summary>
        public static string K_140 {
            get {
                return ResourceManager.GetString("K_140", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detail Specimen Log (DTL_SPCMN_LOG).
        /// </summary>
        public static string K_1400 {
            get {
                return ResourceManager.GetString("K_1400", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-Alpha-Auth (EALAUTH).
        /// </summary>
        public static string K_1401 {
            get {
                return ResourceManager.GetString("K_1401", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equipment (EQ).
        /// </summary>
        public static string K_1402 {
            get {
                return ResourceManager.GetString("K_1402", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fiscal Year (FY).
        /// </summary>
        public static string K_1403 {
            get {
                return ResourceManager.GetString("K_1403", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inventory (INVNTRY).
        /// </summary>
        public static string K_1404 {
            get {
                return ResourceManager.GetString("K_1404", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Item (LINE_ITEM).
        /// </summary>
        public static string K_1405 {
            get {
                return ResourceManager.GetString("K_1405", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local Cost Center (LOC_COST_CTR).
        /// </summary>
        public static string K_1406 {
            get {
                return ResourceManager.GetString("K_1406", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string K_1407 {
            get {
                return ResourceManager.GetString("K_1407", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment (PMT_).
        /// </summary>
        public static string K_1408 {
            get {
                return ResourceManager.GetString("K_1408", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personnel.
        /// </summary>
        public static string K_1409 {
            get {
                return ResourceManager.GetString("K_1409", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personnel  (PERS).
        /// </summary>
        public static string K_141 {
            get {
                return ResourceManager.GetString("K_141", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proposed Account (PROP_ACC).
        /// </summary>
        public static string K_1410 {
            get {
                return ResourceManager.GetString("K_1410", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purchase Request (PURCH_REQ).
        /// </summary>
        public static string K_1411 {
            get {
                return ResourceManager.GetString("K_1411", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resource/Financier/Borrower ID (RFB_ID).
        /// </summary>
        public static string K_1412 {
            get {
                return ResourceManager.GetString("K_1412", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Release (RLS).
        /// </summary>
        public static string K_1413 {
            get {
                return ResourceManager.GetString("K_1413", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Released (RLSD).
        /// </summary>
        public static string K_1414 {
            get {
                return ResourceManager.GetString("K_1414", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Requisition to Purchase Log (REQ_TO_PURCH_LOG).
        /// </summary>
        public static string K_1415 {
            get {
                return ResourceManager.GetString("K_1415", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Requisition (REQ).
        /// </summary>
        public static string K_1416 {
            get {
                return ResourceManager.GetString("K_1416", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resource/Financer/Borrower (RFB_).
        /// </summary>
        public static string K_1417 {
            get {
                return ResourceManager.GetString("K_1417", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resource/Financer/Borrower Type (RFB_TYPE).
        /// </summary>
        public static string K_1418 {
            get {
                return ResourceManager.GetString("K_1418", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RFB/Personnel (RFB_PERS).
        /// </summary>
        public static string K_1419 {
            get {
                return ResourceManager.GetString("K_1419", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Depository Cash Investment (D_CASH_INVESTMENT).
        /// </summary>
        public static string K_142 {
            get {
                return ResourceManager.GetString("K_142", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Routing Tasks Audit (RT_TSKS_AUDIT).
        /// </summary>
        public static string K_1420 {
            get {
                return ResourceManager.GetString("K_1420", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Routing Task Personnel List (RT_TSKS_PERS_LIST).
        /// </summary>
        public static string K_1421 {
            get {
                return ResourceManager.GetString("K_1421", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Routing Task (RT_TSKS).
        /// </summary>
        public static string K_1422 {
            get {
                return ResourceManager.GetString("K_1422", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservation Action (RSRVTN_ACTN).
        /// </summary>
        public static string K_1423 {
            get {
                return ResourceManager.GetString("K_1423", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservation Action Log (RSRVTN_ACTN_LOG).
        /// </summary>
        public static string K_1424 {
            get {
                return ResourceManager.GetString("K_1424", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservation (RSRVTN).
        /// </summary>
        public static string K_1425 {
            get {
                return ResourceManager.GetString("K_1425", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SSP Points (SSP_POINTS).
        /// </summary>
        public static string K_1426 {
            get {
                return ResourceManager.GetString("K_1426", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Template (SRCH_TMPL).
        /// </summary>
        public static string K_1427 {
            get {
                return ResourceManager.GetString("K_1427", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specimen Delivery (SPCMN_DLVRY).
        /// </summary>
        public static string K_1428 {
            get {
                return ResourceManager.GetString("K_1428", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supporting Docuemnt (SPT_DOCMNT).
        /// </summary>
        public static string K_1429 {
            get {
                return ResourceManager.GetString("K_1429", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deobligation Line Item (DEOBLIG_LINE_ITEM).
        /// </summary>
        public static string K_143 {
            get {
                return ResourceManager.GetString("K_143", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sponsoring Unit (SPOR_UNT).
        /// </summary>
        public static string K_1430 {
            get {
                return ResourceManager.GetString("K_1430", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time and Attendance Type (T_A_TYPE).
        /// </summary>
        public static string K_1431 {
            get {
                return ResourceManager.GetString("K_1431", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Train Attendance/Disa Verify (TRN_ATTN_DSA_VRFY).
        /// </summary>
        public static string K_1432 {
            get {
                return ResourceManager.GetString("K_1432", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Travel Authorization Log (TRVL_AUTH_LOG).
        /// </summary>
        public static string K_1433 {
            get {
                return ResourceManager.GetString("K_1433", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Travel Authorization (TRVL_AUTH).
        /// </summary>
        public static string K_1434 {
            get {
                return ResourceManager.GetString("K_1434", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event (TRAINING).
        /// </summary>
        public static string K_1435 {
            get {
                return ResourceManager.GetString("K_1435", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table (TABLE_).
        /// </summary>
        public static string K_1436 {
            get {
                return ResourceManager.GetString("K_1436", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TAU (TAU).
        /// </summary>
        public static string K_1437 {
            get {
                return ResourceManager.GetString("K_1437", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To Be Determined (TBD).
        /// </summary>
        public static string K_1438 {
            get {
                return ResourceManager.GetString("K_1438", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger (TRIGGER).
        /// </summary>
        public static string K_1439 {
            get {
                return ResourceManager.GetString("K_1439", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to clean.
        /// </summary>
        public static string K_144 {
            get {
                return ResourceManager.GetString("K_144", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger Data (TRG_DATA).
        /// </summary>
        public static string K_1440 {
            get {
                return ResourceManager.GetString("K_1440", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TT (TT).
        /// </summary>
        public static string K_1441 {
            get {
                return ResourceManager.GetString("K_1441", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Universal Benefits Method (UNIV_BENEF_MTHD).
        /// </summary>
        public static string K_1442 {
            get {
                return ResourceManager.GetString("K_1442", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Universal Currency Code (UNIV_CRNCY_CD).
        /// </summary>
        public static string K_1443 {
            get {
                return ResourceManager.GetString("K_1443", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table (UOW Name).
        /// </summary>
        public static string K_1444 {
            get {
                return ResourceManager.GetString("K_1444", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UOW (UOWMSTR).
        /// </summary>
        public static string K_1445 {
            get {
                return ResourceManager.GetString("K_1445", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vendor and Related Line Item (VNDR_AND_RLTD_LINE_ITEM).
        /// </summary>
        public static string K_1446 {
            get {
                return ResourceManager.GetString("K_1446", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vendor (VENDOR).
        /// </summary>
        public static string K_1447 {
            get {
                return ResourceManager.GetString("K_1447", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View (VIEW).
        /// </summary>
        public static string K_1448 {
            get {
                return ResourceManager.GetString("K_1448", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} of {1}.
        /// </summary>
        public static string K_1449 {
            get {
                return ResourceManager.GetString("K_1449", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log.
        /// </summary>
        public static string K_145 {
            get {
                return ResourceManager.GetString("K_145", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to dd-MM-yyyy.
        /// </summary>
        public static string K_1450 {
            get {
                return ResourceManager.GetString("K_1450", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MM/dd/yyyy.
        /// </summary>
        public static string K_1451 {
            get {
                return ResourceManager.GetString("K_1451", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to yyyy/MM/dd.
        /// </summary>
        public static string K_1452 {
            get {
                return ResourceManager.GetString("K_1452", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MMM-d-yyyy.
        /// </summary>
        public static string K_1453 {
            get {
                return ResourceManager.GetString("K_1453", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -1.25px.
        /// </summary>
        public static string K_1454 {
            get {
                return ResourceManager.GetString("K_1454", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Some fields do not comply to validation rules..
        /// </summary>
        public static string K_1455 {
            get {
                return ResourceManager.GetString("K_1455", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Column(s) will be archived in load, you can set this in the settings..
        /// </summary>
        public static string K_1456 {
            get {
                return ResourceManager.GetString("K_1456", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Removing unused external settings folder.
        /// </summary>
        public static string K_1457 {
            get {
                return ResourceManager.GetString("K_1457", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to yellow.
        /// </summary>
        public static string K_1458 {
            get {
                return ResourceManager.GetString("K_1458", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Default Activity (iCURR_ACTVTY).
        /// </summary>
        public static string K_1459 {
            get {
                return ResourceManager.GetString("K_1459", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DBLClick to export/import designs.
        /// </summary>
        public static string K_146 {
            get {
                return ResourceManager.GetString("K_146", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to orange.
        /// </summary>
        public static string K_1460 {
            get {
                return ResourceManager.GetString("K_1460", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unused.
        /// </summary>
        public static string K_1461 {
            get {
                return ResourceManager.GetString("K_1461", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create a new WorkSpace.
        /// </summary>
        public static string K_1462 {
            get {
                return ResourceManager.GetString("K_1462", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to gray.
        /// </summary>
        public static string K_1463 {
            get {
                return ResourceManager.GetString("K_1463", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show all system types defined in the Composer.
        /// </summary>
        public static string K_1464 {
            get {
                return ResourceManager.GetString("K_1464", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show only supported system types defined in the Composer.
        /// </summary>
        public static string K_1465 {
            get {
                return ResourceManager.GetString("K_1465", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show all field types defined in the Composer.
        /// </summary>
        public static string K_1466 {
            get {
                return ResourceManager.GetString("K_1466", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show only supported field types defined in the Composer.
        /// </summary>
        public static string K_1467 {
            get {
                return ResourceManager.GetString("K_1467", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start an HRLink session in order to generate the solution file.
        /// </summary>
        public static string K_1468 {
            get {
                return ResourceManager.GetString("K_1468", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start an HRLink session in order to load the set commands.
        /// </summary>
        public static string K_1469 {
            get {
                return ResourceManager.GetString("K_1469", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate.
        /// </summary>
        public static string K_147 {
            get {
                return ResourceManager.GetString("K_147", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The field name you entered {0}, is reserved by the operating system. Please choose a different name..
        /// </summary>
        public static string K_1470 {
            get {
                return ResourceManager.GetString("K_1470", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate table creation and update scripts for plugin projects..
        /// </summary>
        public static string K_1471 {
            get {
                return ResourceManager.GetString("K_1471", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update baseline with new updates.
        /// </summary>
        public static string K_1472 {
            get {
                return ResourceManager.GetString("K_1472", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to dblclick to refresh.
        /// </summary>
        public static string K_1473 {
            get {
                return ResourceManager.GetString("K_1473", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to create-wsheet-script-ddl.cmd.
        /// </summary>
        public static string K_1474 {
            get {
                return ResourceManager.GetString("K_1474", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plugin Project UI Files.
        /// </summary>
        public static string K_1475 {
            get {
                return ResourceManager.GetString("K_1475", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DataSheet Files.
        /// </summary>
        public static string K_1476 {
            get {
                return ResourceManager.GetString("K_1476", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to set in action full.
        /// </summary>
        public static string K_1477 {
            get {
                return ResourceManager.GetString("K_1477", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to set in message failure.
        /// </summary>
        public static string K_1478 {
            get {
                return ResourceManager.GetString("K_1478", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to set in message success.
        /// </summary>
        public static string K_1479 {
            get {
                return ResourceManager.GetString("K_1479", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string K_148 {
            get {
                return ResourceManager.GetString("K_148", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to set in plugin name.
        /// </summary>
        public static string K_1480 {
            get {
                return ResourceManager.GetString("K_1480", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1481 {
            get {
                return ResourceManager.GetString("K_1481", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1482 {
            get {
                return ResourceManager.GetString("K_1482", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1483 {
            get {
                return ResourceManager.GetString("K_1483", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1484 {
            get {
                return ResourceManager.GetString("K_1484", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1485 {
            get {
                return ResourceManager.GetString("K_1485", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1486 {
            get {
                return ResourceManager.GetString("K_1486", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1487 {
            get {
                return ResourceManager.GetString("K_1487", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1488 {
            get {
                return ResourceManager.GetString("K_1488", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1489 {
            get {
                return ResourceManager.GetString("K_1489", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string K_149 {
            get {
                return ResourceManager.GetString("K_149", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1490 {
            get {
                return ResourceManager.GetString("K_1490", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1491 {
            get {
                return ResourceManager.GetString("K_1491", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1492 {
            get {
                return ResourceManager.GetString("K_1492", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1493 {
            get {
                return ResourceManager.GetString("K_1493", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1494 {
            get {
                return ResourceManager.GetString("K_1494", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string K_1495 {
            get {
                return ResourceManager.GetString("K_1495", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changed in C#.NET 2017.
        /// </summary>
        public static string K_1496 {
            get {
                return ResourceManager.GetString("K_1496", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Console (On/Off).
        /// </summary>
        public static string K_1497 {
            get {
                return ResourceManager.GetString("K_1497", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relative to solution folder.
        /// </summary>
        public static string K_1498 {
            get {
                return ResourceManager.GetString("K_1498", resourceCulture);
            }
        }
    }
}
