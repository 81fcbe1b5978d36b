using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update;

namespace QuaroFen.Tortenix.Workbench.Core.Utilities
{
    /// <summary>
    /// Extensions we find useful in some places of the product
    /// </summary>
    public static class CustomExtensions
    {
        /// <summary>
        /// Allows to execute operation over PC/SC connection - before operation is performed context is established and connection with a card is made
        /// after operation finished cleanup happens - this shortens code that must be written a lot
        /// </summary>
        /// <typeparam name="T">Return type of <see cref="action"/></typeparam>
        /// <param name="readerModel">Reader model that should be connected (PC/SC) to do the operation</param>
        /// <param name="action">Operation to be performed</param>
        /// <param name="mode">Access mode (exclusive or direct)</param>
        /// <param name="protocol">Prefered protocol to be used for connection</param>
        /// <param name="cardAction">Which action should happen after operation is performed and disconnect reader from a card</param>
        /// <returns>Result of <see cref="action"/></returns>
        public static T InvokeOverConnection<T>(
            this IReaderModel readerModel,
            Func<IReaderModel, T> action,
            AccessMode mode = AccessMode.Direct,
            ProtocolId protocol = ProtocolId.Undefined,
            CardAction cardAction = CardAction.Unpower)
        {
            // Both arguments are checked before Connect, so a null argument throws before any
            // connection is attempted.
            Guard.ThrowIf.ArgumentIsNull(readerModel, nameof(readerModel));
            Guard.ThrowIf.ArgumentIsNull(action, nameof(action));

            try
            {
                // Connect is inside the try block, so Disconnect runs even when Connect itself
                // throws.
                readerModel.Connect(mode, protocol);

                return action(readerModel);
            }
            finally
            {
                // Disconnect always runs with the requested card action, including after the
                // action throws, and an exception from the action then propagates after cleanup.
                readerModel.Disconnect(cardAction);
            }
        }

        /// <summary>
        /// Allows to execute operation over PC/SC connection - before operation is performed context is established and connection with a card is made
        /// after operation finished cleanup happens - this shortens code that must be written a lot
        /// </summary>
        /// <param name="readerModel">Reader model that should be connected (PC/SC) to do the operation</param>
        /// <param name="action">Operation to be performed</param>
        /// <param name="mode">Access mode (exclusive or direct)</param>
        /// <param name="protocol">Prefered protocol to be used for connection</param>
        /// <param name="cardAction">Which action should happen after operation is performed and disconnect reader from a card</param>
        public static void InvokeOverConnection(
            this IReaderModel readerModel,
            Action<IReaderModel> action,
            AccessMode mode = AccessMode.Direct,
            ProtocolId protocol = ProtocolId.Undefined,
            CardAction cardAction = CardAction.Unpower)
        {
            // Only the action is checked here, because the generic overload checks readerModel.
            Guard.ThrowIf.ArgumentIsNull(action, nameof(action));

            _ = InvokeOverConnection(readerModel, x =>
            {
                action(x);
                // The dummy return value lets this overload reuse the generic connect, run and
                // disconnect logic.
                return false;
            }, mode, protocol, cardAction);
        }

        /// <summary>
        /// Allows to convert enum to description attribute value - for example for UI purposes
        /// </summary>
        /// <param name="value">Enum for which value you wish to know description</param>
        /// <returns>Description or the enum value name</returns>
        public static string GetDescription(this Enum value)
        {
            // When the member has no DescriptionAttribute, the enum's name is used. A combined
            // flags value with no single member falls back to ToString.
            return value.GetType().GetMember(value.ToString()).FirstOrDefault()?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }

        /// <summary>
        /// Allows to format collection of bytes to more readable hex value to be printed in UI (any general purpose usage)
        /// </summary>
        /// <param name="bytes">Collection to be formated</param>
        /// <param name="prependWithHexMarker">Do you want to have marker so for example background parsers can now its 'byte' string</param>
        /// <returns>String formated hex value</returns>
        public static string ToHexString(this IEnumerable<byte> bytes, bool prependWithHexMarker = true)
        {
            // A null sequence is formatted as empty, so the result is "0x" or an empty string.
            var byteArray = bytes == null ? new byte[] { } : bytes.ToArray();
            // BitConverter separates bytes with dashes, which are stripped. For example {0x0A,
            // 0xFF} becomes "0x0AFF".
            return (prependWithHexMarker ? "0x" : "") + BitConverter.ToString(byteArray).Replace("-", "");
        }

        /// <summary>
        /// Converts hex string to byte array
        /// </summary>
        /// <param name="input">String that represents bytes</param>
        /// <returns>Converted byte array</returns>
        public static byte[] HexStringToByteArray(this string input)
        {
            // Odd-length input is rejected because every byte needs two hex characters. A "0x"
            // prefix is not stripped and fails parsing.
            if (input.Length % 2 != 0)
            {
                throw new ArgumentException("input byte length must be modulo-2");
            }

            // Halving the length gives the byte count. For example "0AFF" gives 2 bytes.
            var arr = new byte[input.Length >> 1];

            for (var i = 0; i < arr.Length; ++i)
            {
                // Each pair of characters at offset 2*i is parsed as base 16, and invalid hex
                // characters throw a FormatException.
                arr[i] = (byte)Convert.ToInt32(input.Substring(i << 1, 2), 16);
            }

            return arr;
        }
        /// <summary>
        /// Removes end of file characters from string
        /// </summary>
        /// <param name="text">original text</param>
        /// <returns>parsed text</returns>
        public static string RemoveEofChars(this string text)
        {
            // Null input returns null. Every NUL character is removed, not only trailing ones.
            return text?.Replace('\0'.ToString(), string.Empty);
        }

        /// <summary>
        /// Allows to retrieve descriptions for all flags set in flags enum
        /// </summary>
        /// <param name="enum">flags enum</param>
        /// <returns>List of descriptions</returns>
        public static List<string> GetDescriptionByFlags(this Enum @enum)
        {
            var flagDescriptions = new List<string>();
            // Every defined member is tested, including a zero member, which HasFlag always
            // reports as set.
            foreach (Enum flag in Enum.GetValues(@enum.GetType()))
            {
                if (@enum.HasFlag(flag))
                {
                    flagDescriptions.Add(flag.GetDescription());
                }
            }

            return flagDescriptions;
        }

        /// <summary>
        /// Simple extension on string that allows to provide StringComparison filter parameter
        /// </summary>
        /// <param name="left">left side of ==</param>
        /// <param name="right">right side of ==</param>
        /// <param name="comparisonOptions">How strings should be compared</param>
        /// <returns>The result of comparison</returns>
        public static bool Contains(this string left, string right, StringComparison comparisonOptions)
        {
            // Two null strings count as a match, unlike string.Contains.
            if (left == null && right == null)
            {
                return true;
            }

            if (left == null || right == null)
            {
                return false;
            }

            // An empty right string always matches, because IndexOf returns 0.
            return left.IndexOf(right, comparisonOptions) >= 0;
        }

        /// <summary>
        /// Blocks thread's execution until input delegate returns true of exit (of the method) due to timeout expiration
        /// </summary>
        /// <param name="exitCondition">Delegate to evaluate</param>
        /// <param name="timeout">Timeout value</param>
        /// <returns><see langword="true"/> on success, <see langword="false"/> on timeout</returns>
        public static bool BlockTillFulfilled(this Func<bool> exitCondition, TimeSpan timeout)
        {
            // The token source expires after the timeout and is used only as a clock.
            using var cancellationTokenSource = new CancellationTokenSource(timeout);
            // The condition is checked before the timeout, so an already-true condition returns
            // true even with a zero timeout.
            while (!exitCondition())
            {
                if (cancellationTokenSource.IsCancellationRequested)
                {
                    return false;
                }

                // Polling every 100 ms means a timeout can be overshot by up to about one interval
                // plus the time the condition takes to run.
                Thread.Sleep(100);
            }

            return true;
        }

        /// <summary>
        /// Executes action - in case it fails runs mendation action with a specified delay between tries
        /// </summary>
        /// <param name="action">Action to execute</param>
        /// <param name="maxNumberOfAttempts">Number of reties - when exceeded original exception is re-thrown</param>
        /// <param name="delayInMiliseconds">Delay between retries in milliseconds</param>
        /// <param name="mendingAction">Repair action to execute in case <see cref="action"/> fails</param>
        public static void ExecuteWithRetries(this Action action, uint maxNumberOfAttempts, int delayInMiliseconds = 100, Action<Exception> mendingAction = null)
        {
            // The count starts at zero, so maxNumberOfAttempts counts the first try as well.
            // Passing 0 or 1 means a single attempt.
            var currRetryCount = 0;
            while (true)
            {
                try
                {
                    action();
                    break;
                }
                catch (Exception ex)
                {
                    if (ex is AggregateException aggregationException)
                    {
                        // Handle rethrows a new AggregateException holding any
                        // ReaderDowngradeException, which skips the retry loop. Any other inner
                        // exceptions are treated as handled and retried.
                        aggregationException.Flatten().Handle(innerException =>
                        {
                            if (innerException is ReaderDowngradeException)
                            {
                                return false;
                            }

                            return true;
                        });
                    }

                    // The original exception is rethrown with its stack trace once the attempt
                    // limit is reached.
                    if (++currRetryCount >= maxNumberOfAttempts)
                    {
                        throw;
                    }

                    // The delay comes before the mending action, so the repair runs right before
                    // the next attempt.
                    Thread.Sleep(delayInMiliseconds);

                    mendingAction?.Invoke(ex);
                }
            }
        }

        /// <summary>
        /// Executes action - in case it fails runs mendation action with a specified delay between tries
        /// </summary>
        /// <typeparam name="T">Returntype of <see cref="action"/></typeparam>
        /// <param name="action">Action to execute</param>
        /// <param name="maxNumberOfAttempts">Number of reties - when exceeded original exception is re-thrown</param>
        /// <param name="delayInMiliseconds">Delay between retries in milliseconds</param>
        /// <param name="mendingAction">Repair action to execute in case <see cref="action"/> fails</param>
        /// <returns>Result of <see cref="action"/></returns>
        public static T ExecuteWithRetries<T>(this Func<T> action, uint maxNumberOfAttempts, int delayInMiliseconds = 100, Action<Exception> mendingAction = null)
        {
            // Same counting as the void overload, but there is no special handling of
            // ReaderDowngradeException here.
            var currRetryCount = 0;
            T result;
            while (true)
            {
                try
                {
                    result = action();
                    break;
                }
                catch (Exception ex)
                {
                    // Every exception is retried until the limit is reached. For example, 3
                    // attempts means up to 2 sleeps.
                    if (++currRetryCount >= maxNumberOfAttempts)
                    {
                        throw;
                    }

                    Thread.Sleep(delayInMiliseconds);

                    mendingAction?.Invoke(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Allows to an arbitrary reader (does not need to be connected) to be found by it's serial number - if found is returned via out parameter
        /// </summary>
        /// <param name="readersService">implementation of <see cref="IReadersService"/></param>
        /// <param name="serialNumber">serial number of reader to be searched</param>
        /// <param name="timeoutInMs">Timeout value</param>
        /// <param name="readerModel">Found reader model</param>
        /// <returns>True on success, false otherwise</returns>
        public static bool WaitForReaderToAppear(this IReadersService readersService, string serialNumber, int timeoutInMs, out IReaderModel readerModel)
        {
            // A reader that is already listed returns at once without subscribing to the event.
            var theModel = readersService.Readers.FirstOrDefault(r => r.SerialNumber == serialNumber);
            if (theModel != null)
            {
                readerModel = theModel;
                return true;
            }

            // The handler is subscribed only after the initial scan.
            using var readerAddedEvent = new AutoResetEvent(false);
            readersService.ReaderAdded += OnReaderAdded;
            var result = readerAddedEvent.WaitOne(timeoutInMs);
            readersService.ReaderAdded -= OnReaderAdded;

            // theModel is captured by the local handler, so on success it holds the model from the
            // event.
            readerModel = result ? theModel : null;

            return result;

            void OnReaderAdded(object sender, IReaderModel model)
            {
                if (model.SerialNumber == serialNumber)
                {
                    theModel = model;
                    readerAddedEvent.Set();
                }
            }
        }

        /// <summary>
        /// Allows you to wait till arbitrary reader to be removed
        /// </summary>
        /// <param name="readersService">implementation of <see cref="IReadersService"/> interface</param>
        /// <param name="serialNumber">serial number of reader that should be removed</param>
        /// <param name="timeoutInMs">how long to wait</param>
        /// <returns>True on success, false otherwise</returns>
        public static bool WaitForReaderToDisappear(this IReadersService readersService, string serialNumber, int timeoutInMs)
        {
            // A serial number that is already absent counts as success at once.
            if (readersService.Readers.All(r => r.SerialNumber != serialNumber))
            {
                return true;
            }

            using var readerRemovedEvent = new AutoResetEvent(false);
            // Any ReaderRemoved event that fires between the check and the subscription is not
            // seen by the handler, and the wait then runs until the timeout.
            readersService.ReaderRemoved += OnReaderRemoved;
            var result = readerRemovedEvent.WaitOne(timeoutInMs);
            readersService.ReaderRemoved -= OnReaderRemoved;
            return result;

            void OnReaderRemoved(object sender, IReaderModel readerModel)
            {
                if (readerModel.SerialNumber == serialNumber)
                {
                    readerRemovedEvent.Set();
                }
            }
        }
    }
}
