/*
 * Drives a device over HTTP: each request is a hex string POSTed to one URI, and each reply body
 * is read back as a hex string and matched against fixed constants. GetDeviceMode recognises two
 * whole replies, and GetDeviceUniqueId strips a fixed prefix and a trailing success code.
 * SetDeviceMode sends a transition request and then an apply-and-reboot request, stopping after
 * the first if its reply lacks the success code. SendCommand passes raw bytes through without
 * checking them, leaving IsValidResponse to the caller.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Server.Core.EEM
{
    public sealed class ApolloEemConnector : IApolloEemConnector
    {
        #region Fields

        /// <summary>
        /// Target of every request until ChangeEemAdress replaces it.
        /// </summary>
        private const string DefaultEemInterfaceAddress = "http://192.168.63.99/cjax";

        /// <summary>
        /// A unique-id reply must start with this and end with SuccessContent; the characters
        /// between them are the id.
        /// </summary>
        private const string UniqueIdResponsePrefix = "0300000D03010A000410"; // 03 00 00 0D 03 01 0A 00 04 10 <unique id> 90 00
        private const string CcidEnabledResponseContent = "0300000D04040101000101009000"; // 03 00 00 0D 04 04 01 01 00 01 01 00 90 00
        private const string KbwEnabledResponseContent = "0300000D04040101000101FF9000"; // 03 00 00 0D 04 04 01 01 00 01 01 FF 90 00
        /// <summary>
        /// Checked at the end of transition and unique-id replies, against the whole reboot reply,
        /// and against the last two bytes in IsValidResponse.
        /// </summary>
        private const string SuccessContent = "9000";

        /// <summary>
        /// These request bodies are shared by every call on every instance of this class; each
        /// call sends its body in a content of its own.
        /// </summary>
        private const string KbwToCcidTransitionBody = "FF6800000C0200000D040401010001010000"; // FF 68 00 00 0C 02 00 00 0D 04 04 01 01 00 01 01 00 00
        private const string CcidToKbwTransitionBody = "FF6800000C0200000D040401010001010100"; // FF 68 00 00 0C 02 00 00 0D 04 04 01 01 00 01 01 01 00
        private const string GetUniqueIdBody = "FF6800000A0000000D03010A00050000"; // FF 68 00 00 0A 00 00 00 0D 03 01 0A 00 05 00 00
        private const string GetEnabledModeBody = "FF6800000B0000000D0404010100050000"; // FF 68 00 00 0B 00 00 00 0D 04 04 01 01 00 05 00 00
        private const string ApplyAndRebootBody = "FF6800010109"; // FF 68 00 01 01 09

        /// <summary>
        /// Shared by all requests of this instance, and released by Dispose together with the ping.
        /// </summary>
        private readonly HttpClient _httpClient;
        private readonly Ping _ping;

        public Uri EemInterfaceIP4Address { get; private set; }

        #endregion Fields

        #region Constructors

        public ApolloEemConnector()
        {
            _ping = new Ping();
            _httpClient = new HttpClient();
            EemInterfaceIP4Address = new Uri(DefaultEemInterfaceAddress);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Later requests and pings use the new URI; a null one is stored and fails only on the
        /// next call.
        /// </summary>
        public void ChangeEemAdress(Uri eemInterfaceIP4Address)
        {
            EemInterfaceIP4Address = eemInterfaceIP4Address;
        }

        /// <summary>
        /// Pings only the URI's host and waits at most 5000 ms; a timeout gives false rather than
        /// an exception.
        /// </summary>
        public async Task<bool> IsAvailable()
        {
            return (await _ping.SendPingAsync(EemInterfaceIP4Address.Host, 5000).ConfigureAwait(false)).Status == IPStatus.Success;
        }

        public async Task<DeviceMode> GetDeviceMode()
        {
            // EnsureSuccessStatusCode throws HttpRequestException for a non-2xx status, so only a
            // successful reply reaches the exact, case-insensitive comparisons below; any other
            // body throws InvalidOperationException.
            var response = await (await _httpClient.PostAsync(EemInterfaceIP4Address, new StringContent(GetEnabledModeBody)).ConfigureAwait(false)).EnsureSuccessStatusCode()
                                             .Content.ReadAsStringAsync()
                                             .ConfigureAwait(false);

            if (string.Equals(response, CcidEnabledResponseContent, StringComparison.OrdinalIgnoreCase))
            {
                return DeviceMode.Ccid;
            }

            if (string.Equals(response, KbwEnabledResponseContent, StringComparison.OrdinalIgnoreCase))
            {
                return DeviceMode.Kbw;
            }

            throw new InvalidOperationException("Could not parse the device response.");
        }

        public async Task<string> GetDeviceUniqueId()
        {
            var response = await (await _httpClient.PostAsync(EemInterfaceIP4Address, new StringContent(GetUniqueIdBody)).ConfigureAwait(false)).EnsureSuccessStatusCode()
                                             .Content.ReadAsStringAsync()
                                             .ConfigureAwait(false);

            if (!IsUniqueIdResponse(response))
                throw new InvalidOperationException("Could not parse the device response.");

            return ParseUniqueIdResponse(response);
        }

        public async Task<bool> SetDeviceMode(DeviceMode mode)
        {
            // DeviceMode.Ccid selects KbwToCcidTransitionBody; any other value selects
            // CcidToKbwTransitionBody.
            var transitionResult = await (await _httpClient.PostAsync(EemInterfaceIP4Address, new StringContent(mode == DeviceMode.Ccid ? KbwToCcidTransitionBody : CcidToKbwTransitionBody))
                                             .ConfigureAwait(false)).EnsureSuccessStatusCode()
                                                                    .Content.ReadAsStringAsync()
                                                                    .ConfigureAwait(false);

            // Only the last four characters are checked; on a mismatch the reboot request is never
            // sent, and false is returned instead of an exception.
            if (!string.Equals(new string(transitionResult.TakeLast(4).ToArray()), SuccessContent, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var rebootResult = await (await _httpClient.PostAsync(EemInterfaceIP4Address, new StringContent(ApplyAndRebootBody)).ConfigureAwait(false)).EnsureSuccessStatusCode()
                                                                                                                    .Content.ReadAsStringAsync()
                                                                                                                    .ConfigureAwait(false);

            // Unlike the transition reply, the reboot reply must equal SuccessContent as a whole.
            return string.Equals(rebootResult, SuccessContent, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// HTTP errors throw as in the other calls, but the device's reply is returned without any
        /// check.
        /// </summary>
        public async Task<byte[]> SendCommand(byte[] command)
        {
            var result = await (await _httpClient.PostAsync(EemInterfaceIP4Address, new StringContent(command.ToHexString())).ConfigureAwait(false)).EnsureSuccessStatusCode()
                                                                                                                             .Content.ReadAsStringAsync()
                                                                                                                             .ConfigureAwait(false);

            return result.HexStringToByteArray();
        }

        public void Dispose()
        {
            _httpClient.Dispose();
            _ping.Dispose();
        }

        /// <summary>
        /// Hex-encodes the last two bytes and compares them to SuccessContent, ignoring case.
        /// </summary>
        public bool IsValidResponse(byte[] response)
        {
            return string.Equals(response.TakeLast(2).ToArray().ToHexString(), SuccessContent, StringComparison.OrdinalIgnoreCase);
        }

        #endregion Methods

        #region Internals

        internal static bool IsUniqueIdResponse(string eemResponse)
        {
            var endWithSuccess = eemResponse.EndsWith(SuccessContent, StringComparison.InvariantCultureIgnoreCase);
            var startWithPrefix = eemResponse.StartsWith(UniqueIdResponsePrefix, StringComparison.InvariantCultureIgnoreCase);

            return endWithSuccess && startWithPrefix;
        }

        internal static string ParseUniqueIdResponse(string eemResponse)
        {
            // Requires IsUniqueIdResponse to have passed. A 36-character reply gives 36 - (20 + 4)
            // = 12 id characters, taken from index 20.
            var uniqieIdLength = eemResponse.Length - (UniqueIdResponsePrefix.Length + SuccessContent.Length);
            return eemResponse.Substring(UniqueIdResponsePrefix.Length, uniqieIdLength);
        }

        #endregion Internals
    }
}
