/*
 * Moves two devices, found by their device-ID keys, onto fixed COM names and restarts Windows if
 * either was moved.
 */
using System.Management;
using System.Threading;

namespace COMPortReset
{
    class Program
    {
        static string targetCOMPORT_A = "COM2";
        static string targetCOMPORT_B = "COM1";

        /// <summary>
        /// Returns true whenever the names differ, whatever the batches did; e.g. current COM9,
        /// target COM2: COM2's holder moves to the next free number, then COM9 becomes COM2.
        /// </summary>
        static bool ResetPort( string CurrentCOMPort , string targetCOMPort )
        {
            bool isReset = false;

            if (CurrentCOMPort != targetCOMPort)
            {
                // A fresh instance snapshots the ports now, after any renames done for the other
                // device.
                ChangeCOMPort CChangeCOMPort = new ChangeCOMPort();

                //1. ターゲットのCOMを使っているポートを空いてるCOMに変更する
                CChangeCOMPort.MovetoUnusedCOM(targetCOMPort);
                // Each move returns once its batch has finished, so no rename overlaps the next one
                // or the restart.
                Thread.Sleep(500);

                //2. 現在のCOM → ターゲットのCOMに変更　例 COM9 → COM2
                CChangeCOMPort.MovetoTatgetCOM(CurrentCOMPort, targetCOMPort);
                Thread.Sleep(500);

                isReset = true;
            }

            return isReset;
        }
        static bool ResetPortA()
        {
            bool isReset = false;

            string targetDeviceID = "VID_04E2&PID_1422&MI_00";
            string CurrentCOMPort = "";

            ChangeCOMPort CChangeCOMPort = new ChangeCOMPort();
            CurrentCOMPort = CChangeCOMPort.searchComPort(targetDeviceID);

            if (CurrentCOMPort != "")
            {
                isReset = ResetPort(CurrentCOMPort, targetCOMPORT_A);
            }

            return isReset;
        }

        static bool ResetPortB()
        {
            bool isReset = false;

            string targetDeviceID = "VID_04E2&PID_1422&MI_02";
            string CurrentCOMPort = "";

            ChangeCOMPort CChangeCOMPort = new ChangeCOMPort();
            CurrentCOMPort = CChangeCOMPort.searchComPort(targetDeviceID);

            if (CurrentCOMPort != "")
            {
                isReset = ResetPort(CurrentCOMPort, targetCOMPORT_B);
            }

            return isReset;
        }

        static void Main(string[] args)
        {
            bool isReset = false;

            ChangeCOMPort CChangeCOMPort = new ChangeCOMPort();
            CChangeCOMPort.install_filter();                        //filterを登録

            // |= does not short-circuit, so ResetPortB runs even when ResetPortA already reset.
            isReset |= ResetPortA();
            isReset |= ResetPortB();

            if (isReset)
            {
                System.Diagnostics.Process.Start("shutdown", "/r /t 0");
            }
        }
    }
}
