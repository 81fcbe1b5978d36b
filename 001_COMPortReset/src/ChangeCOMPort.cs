/*
 * Renames the COM ports of attached serial devices by running batch files from a ChangeComPort
 * folder under the program's base directory. searchComPort finds a device's current COM name
 * through WMI. The move methods rename ports by passing an old and a new name to the renumbering
 * batch. They read only the port-name snapshot taken when the instance is built, and write each
 * new name back into it.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Text.RegularExpressions;

namespace COMPortReset
{
    class ChangeCOMPort
    {
        /// <summary>
        /// Filled once per instance, so renames done by another instance show up only in a new
        /// instance.
        /// </summary>
        private string[] CurrentCOMPorts = SerialPort.GetPortNames();

        public ChangeCOMPort()
        {

        }

        public void install_filter()
        {
            string command_file = AppDomain.CurrentDomain.BaseDirectory + "\\ChangeComPort\\Install-filter-to-COMport.bat";

            if (System.IO.File.Exists(command_file))
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.FileName = command_file;
                process.StartInfo.CreateNoWindow = true;
                // The working directory is the batch file's own folder, cut at the last backslash,
                // so relative paths inside the script resolve there.
                process.StartInfo.WorkingDirectory = command_file.Substring(0, command_file.LastIndexOf("\\"));
                // Waited on, so the caller goes on only after the filter install has finished.
                process.Start();
                process.WaitForExit();
            }
        }


       public string searchComPort( string targetDeviceID)
        {
            /* COMポートを検索する
             * in: targetDeviceID
             * out: ターゲットのデバイス型番の現在のCOMポート
             * 例えば「VID_04E2&PID_1422&MI_00」がキーになる。
             */
            string COMname = "";
            int counter = 0;

            ManagementObjectSearcher searcher = new ManagementObjectSearcher();
            searcher.Query.QueryString = "SELECT * FROM Win32_PnPEntity";

            // Every PnP entity is scanned; if several match, the last one with a parenthesised COM
            // name wins, and an empty string comes back when none does.
            foreach (ManagementObject queryObj in searcher.Get())
            {
                // A failure while reading one entity's properties skips just that entity.
                try
                {
                    PropertyDataCollection props = queryObj.Properties;
                    string PNPdeviceID = "";
                    if (props["DeviceID"].Value != null)
                    {
                        PNPdeviceID = Convert.ToString(props["DeviceID"].Value);
                    }

                    // Match is by case-sensitive substring, not equality.
                    if (PNPdeviceID.Contains(targetDeviceID))
                    {
                        counter++;

                        string deviceName = "";
                        if (props["Name"].Value != null)
                        {
                            deviceName = Convert.ToString(props["Name"].Value);        // 例 USB シリアル デバイス (COM9)
                        }
                        if (deviceName.ToUpper().Contains("COM"))
                        {
                            // When ')' is missing, end > start fails and nothing is taken; a name
                            // with ')' but no '(' gives start -1 and takes everything before ')'.
                            int start = deviceName.LastIndexOf("(");
                            int end = deviceName.LastIndexOf(")");
                            if (end > start)
                            {
                                COMname = deviceName.Substring(start + 1, end - start - 1);        // 例　COM9
                            }
                        }
                    }
                }
                catch(Exception e)
                {
                }
            }

            return COMname;
        }



        /// <summary>
        /// Returns true once the batch file has run to its end; false when it is missing.
        /// </summary>
        public bool changeCOMport( string arg)
        {
            bool result = false;
            /* COMポートを指定したCOMポートに変更する
             * in: 引数（COMポート名　スペース　ターゲットのCOMポート）
             * 　戻り値　結果（true:成功、false:失敗）
             * 
             */


            // コマンドファイルを起動する。
            string command_file = AppDomain.CurrentDomain.BaseDirectory + "\\ChangeComPort\\COMPortNumberChanger.bat";
            if (System.IO.File.Exists(command_file))
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.FileName = command_file;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.WorkingDirectory = command_file.Substring(0, command_file.LastIndexOf("\\"));
                // Two names separated by a space, e.g. "COM2 COM3", as built by the move methods.
                process.StartInfo.Arguments = arg;
                process.Start();
                process.WaitForExit();
                result = true;                      //処理
            }



            return result;                          // 何かしら返す
        }


        /// <summary>
        /// Raises myCOMport by one while it equals a snapshot name, and leaves it as is when
        /// absent. The outer loop repeats the scan Length+1 times, so order doesn't matter: with
        /// snapshot COM3, COM2 and input COM2, pass one gives COM3 and pass two gives COM4.
        /// </summary>
        public void FindUnusedCOMPortsAfterCurrentCOM( ref string myCOMport){
            int comport = 0;
            //1. 現在のCOM以降で未使用のCOMを探す
            for ( int j =0; j <= CurrentCOMPorts.Length; j++) {
                foreach (string port in CurrentCOMPorts) {
                    string portDigits = "";
                    portDigits= Regex.Replace(port, "[^0-9]", "");
                    // Every snapshot name must contain digits, or int.Parse throws.
                    comport = int.Parse(portDigits);
                    if (port == myCOMport) {
                        comport++;
                        myCOMport = "COM" + comport;
                    }
                }
            }

        }

        /// <summary>
        /// Nothing runs if myCOMport is not in the snapshot; otherwise the free name replaces it at
        /// the same index.
        /// </summary>
        public void MovetoUnusedCOM( string myCOMport  )
        {
            int portIndex = 0;
            foreach (string port in CurrentCOMPorts)
            {
                if ( port == myCOMport )
                {
                    string TargetCOM = myCOMport;
                    string arg = "";
                    //1. 現在のCOM以降で未使用のCOMを探す
                    FindUnusedCOMPortsAfterCurrentCOM(ref TargetCOM);


                    //2. 空いてるCOMに変更する
                    arg = port + " " + TargetCOM;
                    changeCOMport(arg);
                    CurrentCOMPorts[portIndex] = TargetCOM;
                }
                portIndex++;
            }
        }

        /// <summary>
        /// The target is not checked for being free, so callers clear it first, as ResetPort does.
        /// </summary>
        public void MovetoTatgetCOM(string myCOMport, string targetCOMport)
        {
            int portIndex = 0;
            foreach (string port in CurrentCOMPorts)
            {
                if(port == myCOMport )
                {
                    string arg = "";
                    arg = port + " " + targetCOMport;
                    changeCOMport(arg);
                    CurrentCOMPorts[portIndex] = targetCOMport;
                }
                portIndex++;
            }
        }
    }
}
