/*
 * Turns parsed get or update verb options into registry reads, writes and deletions, one per
 * requested item, and appends a ConfigurationResult for each to a list the caller supplies. Each
 * item's enum member name goes through an IRegistryKeyHelper as the registry value name, so the
 * helper alone decides where values live. A failure the helper reports as
 * RegistryManipulatorException becomes a result carrying its status code instead of stopping the
 * run, so later items are still processed.
 */
using QuaroFen.Tortenix.Tools.RegistryManipulator.Contract;
using System;
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Tools.RegistryManipulator
{
    /// <summary>
    /// Member names are used verbatim as registry value names through ToString, so renaming a
    /// member changes which registry value is read, written or deleted.
    /// </summary>
    public enum ConfigurationItem
    {
        ReaderOperatingMode,
        ReaderExchangeLevel,
        ReaderVoltageSequence,
        DriverVoltageSequence,
        StopTrackingTime
    }

    internal class Configuration
    {
        private IRegistryKeyHelper RegistryHelper { get; }

        /// <summary>
        /// The parameterless constructor wires the real registry helper; the other constructor
        /// accepts any IRegistryKeyHelper and rejects null.
        /// </summary>
        public Configuration() : this(new RegistryKeyHelper()) { }

        public Configuration(IRegistryKeyHelper regHelper)
        {
            RegistryHelper = regHelper ?? throw new System.ArgumentNullException(nameof(regHelper));
        }

        /// <summary>
        /// All requested sets run before any deletes, and a delete flag suppresses the set for the
        /// same item, so passing both for one item yields only a delete result. Results are
        /// appended in the fixed order operating mode, exchange level, reader voltage, stop
        /// tracking time, driver voltage, first for sets and then for deletes, and the list is not
        /// cleared first.
        /// </summary>
        public void UpdateValues(RegistryUpdateVerbParameters parameters, List<ConfigurationResult> results)
        {
            if (parameters.SetOperatingMode != null && !parameters.DelOperatingMode)
            {
                results.Add(TrySetValue(ConfigurationItem.ReaderOperatingMode, (int)parameters.SetOperatingMode));
            }

            if (parameters.SetExchangeLevel != null && !parameters.DelExchangeLevel)
            {
                results.Add(TrySetValue(ConfigurationItem.ReaderExchangeLevel, (int)parameters.SetExchangeLevel));
            }

            if (parameters.SetReaderVoltageSequence != null && !parameters.DelReaderVoltageSequence)
            {
                results.Add(TrySetValue(ConfigurationItem.ReaderVoltageSequence, (int)parameters.SetReaderVoltageSequence));
            }

            if (parameters.SetStopTrackingTime != null && !parameters.DelStopTrackingTime)
            {
                results.Add(TrySetValue(ConfigurationItem.StopTrackingTime, (int)parameters.SetStopTrackingTime.Value));
            }

            if (parameters.SetDriverVoltageSequence != null && !parameters.DelDriverVoltageSequence)
            {
                results.Add(TrySetValue(ConfigurationItem.DriverVoltageSequence, (int)parameters.SetDriverVoltageSequence));
            }

            if (parameters.DelOperatingMode)
            {
                results.Add(TryDelValue(ConfigurationItem.ReaderOperatingMode));
            }

            if (parameters.DelExchangeLevel)
            {
                results.Add(TryDelValue(ConfigurationItem.ReaderExchangeLevel));
            }

            if (parameters.DelReaderVoltageSequence)
            {
                results.Add(TryDelValue(ConfigurationItem.ReaderVoltageSequence));
            }

            if (parameters.DelStopTrackingTime)
            {
                results.Add(TryDelValue(ConfigurationItem.StopTrackingTime));
            }

            if (parameters.DelDriverVoltageSequence)
            {
                results.Add(TryDelValue(ConfigurationItem.DriverVoltageSequence));
            }
        }

        /// <summary>
        /// Each raised flag adds one read result; with no flags raised the list stays as it was,
        /// and an empty list later exits with Success.
        /// </summary>
        public void GetValues(RegistryGetVerbParameters parameters, List<ConfigurationResult> results)
        {
            if (parameters.IsOperatingModeRequested)
            {
                results.Add(TryGetValue(ConfigurationItem.ReaderOperatingMode));
            }

            if (parameters.IsExchangeLevelRequested)
            {
                results.Add(TryGetValue(ConfigurationItem.ReaderExchangeLevel));
            }

            if (parameters.IsReaderVoltageSequenceRequested)
            {
                results.Add(TryGetValue(ConfigurationItem.ReaderVoltageSequence));
            }

            if (parameters.IsStopTrackingTimeRequested)
            {
                results.Add(TryGetValue(ConfigurationItem.StopTrackingTime));
            }

            if (parameters.IsDriverVoltageSequenceRequested)
            {
                results.Add(TryGetValue(ConfigurationItem.DriverVoltageSequence));
            }
        }

        /// <summary>
        /// Only RegistryManipulatorException is converted into a result; any other exception
        /// escapes to the caller. On failure Value is left unset and the status code alone tells
        /// what went wrong.
        /// </summary>
        private ConfigurationResult TryGetValue(ConfigurationItem item)
        {
            try
            {
                var result = RegistryHelper.GetValue(item.ToString());
                return new ConfigurationResult
                {
                    Name = item.ToString(),
                    Status = StatusCode.Success,
                    Value = result
                };
            }
            catch (RegistryManipulatorException ex)
            {
                return new ConfigurationResult
                {
                    Name = item.ToString(),
                    Status = ex.Code
                };
            }
        }

        /// <summary>
        /// On success the returned Value echoes the input rather than reading the registry back.
        /// </summary>
        private ConfigurationResult TrySetValue(ConfigurationItem item, int value)
        {
            try
            {
                RegistryHelper.SetValue(item.ToString(), value);
                return new ConfigurationResult
                {
                    Name = item.ToString(),
                    Status = StatusCode.Success,
                    Value = value
                };
            }
            catch (RegistryManipulatorException ex)
            {
                return new ConfigurationResult
                {
                    Name = item.ToString(),
                    Status = ex.Code
                };
            }
        }

        /// <summary>
        /// A successful delete carries no Value; a value that was already absent comes back from
        /// the helper as ValueNotFound rather than Success.
        /// </summary>
        private ConfigurationResult TryDelValue(ConfigurationItem item)
        {
            try
            {
                RegistryHelper.DeleteValue(item.ToString());
                return new ConfigurationResult
                {
                    Name = item.ToString(),
                    Status = StatusCode.Success
                };
            }
            catch (RegistryManipulatorException ex)
            {
                return new ConfigurationResult
                {
                    Name = item.ToString(),
                    Status = ex.Code
                };
            }
        }
    }
}
