using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using HidSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice
{
    /// <summary>
    /// Builds OS-dependent IDevice objects using given HidSharp.HidDevice instance.
    /// </summary>
    internal class DeviceFactory : IParametrizedFactory<HidDevice, IDevice>
    {
        #region Fields

        private readonly IAppEnvironmentInformationProvider _environmentInformationProvider;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceFactory"/> class.
        /// </summary>
        /// <param name="environmentInformationProvider">The environment information provider.</param>
        public DeviceFactory(IAppEnvironmentInformationProvider environmentInformationProvider)
        {
            // The result of the null guard is assigned directly, so a null provider fails at
            // construction.
            _environmentInformationProvider = ThrowIf.ArgumentIsNull(environmentInformationProvider, nameof(environmentInformationProvider));
        }

        /// <summary>
        /// Creates OS-dependent IDevice implementation instances from HidSharp.HidDevice input.
        /// </summary>
        /// <param name="device">The HID-sharp HID device.</param>
        public IDevice Create(HidDevice device)
        {
            // The OS is checked on every call, so one factory builds the Windows subtype only on
            // Windows.
            if (_environmentInformationProvider.IsWindows())
            {
                return new HidSharpDeviceWrapperForWindows(device);
            }

            return new HidSharpDeviceWrapper(device);
        }

        /// <summary>
        /// A HidSharp-based implementation of IDevice. It simply forwards its calls to HidSharp.HidDevice,
        /// returning true if operation succeeds, false otherwise; output parameters are like return values.
        /// </summary>
        private class HidSharpDeviceWrapper : IDevice, IEquatable<HidSharpDeviceWrapper>
        {
            /// <summary>
            /// Format string that represents this instance object.
            /// </summary>
            private const string ToStringFormat = "{0} (VID 0x{1:X4} PID 0x{2:X4} Version {3}";

            /// <summary>
            /// The wrapped HidSharp.HidDevice instance.
            /// </summary>
            private readonly HidDevice _device;

            /// <summary>
            /// Gets the device interface path.
            /// </summary>
            public string DevicePath => _device.DevicePath;

            /// <summary>
            /// Gets the product identifier of this Hid product.</summary>
            public int ProductID => _device.ProductID;

            /// <summary>
            /// Gets the vendor identifier of this Hid product.</summary>
            public int VendorID => _device.VendorID;

            /// <summary>
            /// Gets the release number in Binary Coded Decimal of this Hid product.</summary>
            public int ReleaseNumberBCD => _device.ReleaseNumberBcd;

            /// <summary>
            /// Gets the release number of this Hid product.</summary>
            public Version ReleaseNumber => _device.ReleaseNumber;

            /// <summary>
            /// Initializes a new instance of HidSharpDeviceWrapper that wraps a given HidSharp.HidDevice instance.
            /// </summary>
            /// <param name="device">The HidSharp.HidDevice that is wrapped into an IDevice.</param>
            /// <exception cref="ArgumentNullException">Provided value for <paramref name="device"/> is null.</exception>
            public HidSharpDeviceWrapper(HidDevice device)
            {
                // A null device is rejected here, so members can use _device without null checks.
                _device = device ?? throw new ArgumentNullException(nameof(device));
            }

            /// <summary>
            /// Gets the manufacturer of this object.
            /// </summary>
            public string GetManufacturer()
            {
                try
                {
                    return _device.GetManufacturer();
                }
                catch (Exception)
                {
                    // Any failure reading the string descriptor is hidden and returned as null.
                    return null;
                }
            }

            /// <summary>
            /// Gets the product name of this object.
            /// </summary>
            public string GetProductName()
            {
                try
                {
                    return _device.GetProductName();
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Gets the serial number of this object.
            /// </summary>
            public string GetSerialNumber()
            {
                try
                {
                    return _device.GetSerialNumber();
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Sends a feature report to the device, whose content is given by <paramref name="buffer"/>.
            /// If sending a feature report is not supported, returns false.
            /// </summary>
            /// <param name="buffer">Feature report which is to be sent to the device.</param>
            public virtual bool SetFeature(IEnumerable<byte> buffer)
            {
                try
                {
                    // Each call opens and closes its own stream, so no handle is held between
                    // feature calls.
                    using (var stream = _device.Open())
                    {
                        // The report ID must be the first byte, as HidSharp expects.
                        stream.SetFeature(buffer.ToArray());
                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Gets a feature report from the device.
            /// If receiving a feature report is not supported, returns false.
            /// </summary>
            /// <param name="buffer">A buffer of chosen Report ID followed by zeros.</param>
            public virtual bool GetFeature(ref byte[] buffer)
            {
                try
                {
                    using (var stream = _device.Open())
                    {
                        // The buffer is filled in place. Its length must match the report size
                        // including the report ID byte.
                        stream.GetFeature(buffer);
                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Sends data to the HID device.
            /// If output report sent is not supported, returns false.
            /// </summary>
            /// <param name="buffer">Buffer to be sent to the designated HID device.</param>
            public virtual bool Write(IEnumerable<byte> buffer)
            {
                try
                {
                    using (var stream = _device.Open())
                    {
                        // A write that fails, for example on a detached device, returns false and
                        // does not throw.
                        stream.Write(buffer.ToArray());
                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// HidSharpDeviceWrapper specific implementation to string method that returns a string
            /// representation of this instance object.
            /// </summary>
            public override string ToString()
            {
                // Produces, for example, "path (VID 0x04E6 PID 0x5720 Version 1.0".
                return string.Format(ToStringFormat, this.DevicePath, this.VendorID, this.ProductID, this.ReleaseNumber);
            }

            /// <summary>
            /// Compares this instance object with a <paramref name="obj"/> input object.
            /// </summary>
            /// <param name="obj">An object compared to this instance object.</param>
            /// <returns>Returns true if objects are equal or attributes are same (based on library), otherwise returns false.
            /// </returns>
            public override bool Equals(object obj)
            {
                var other = obj as HidSharpDeviceWrapper;
                if (other != null)
                {
                    return this.Equals(other);
                }

                // For non-wrapper objects this is plain reference equality, so it is always false
                // here.
                return this == obj;
            }

            /// <summary>
            /// Gets the hash code value for this instance of an object.  Overrides the base class implementation.
            /// </summary>
            /// <returns>A hash code for this object.  This is based off the devices DevicePath.</returns>
            public override int GetHashCode()
            {
                // The hash uses the device path while equality uses the serial number. Two
                // wrappers with equal serials but different paths are equal yet hash differently,
                // so hash-based collections may treat them as distinct.
                return _device.DevicePath.GetHashCode();
            }

            /// <summary>
            /// Compares this instance object with another IDevice instance object and returns true if indeed
            /// both objects are equal based on comparison of their serial numbers.
            /// </summary>
            /// <param name="other">An object whose serial number is compared with this one.</param>
            /// <returns>Returns true if objects are equal based on their serial number,
            ///  otherwise returns false.</returns>
            public bool Equals(HidSharpDeviceWrapper other)
            {
                // Both serials being null counts as equal, so two devices whose serial cannot be
                // read compare equal.
                return other != null && string.Equals(this.GetSerialNumber(), other.GetSerialNumber());
            }
        }

        /// <summary>
        /// A Windows-specific implementation of HidSharpDeviceWrapper. Algorithm for opening and accessing
        /// a HID device is modified with P-invoke from Windows API.
        /// </summary>
        private sealed class HidSharpDeviceWrapperForWindows : HidSharpDeviceWrapper
        {
            /// <summary>
            /// Specifies The Access To The Device Driver Is Not Desired.
            /// </summary>
            private const uint FileAccessNone = 0u;

            /// <summary>
            /// Other Open Operations Can Be Performed On The File Or Device For Reading.
            /// </summary>
            private const uint FileShareRead = 1u;

            /// <summary>
            /// Opens A File Or Device Only If It Exists.
            /// </summary>
            private const uint CreationDispositionOpenExisting = 3u;

            /// <summary>
            /// Attribute value used when opening a device.
            /// </summary>
            private const uint FileAttributesDevice = 64u;

            /// <summary>
            /// Creates or opens a file or I/O device.
            /// </summary>
            [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
            private static extern Microsoft.Win32.SafeHandles.SafeFileHandle CreateFile(
            string filename,
            uint desiredAccess,
            uint shareMode,
            IntPtr securityAttributes,
            uint creationDisposition,
            uint attributes,
            IntPtr template);

            /// <summary>
            /// Sets the feature of a HID device.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            [DllImport("hid.dll", CharSet = CharSet.Auto)]
            private static extern bool HidD_SetFeature(
                SafeHandle handle,
                [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)]
            byte[] buffer,
                int bufferLength);

            /// <summary>
            /// Gets the feature of a HID device.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            [DllImport("hid.dll", CharSet = CharSet.Auto)]
            private static extern bool HidD_GetFeature(
                SafeHandle handle,
                [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)]
            byte[] buffer,
                int bufferLength);

            /// <summary>
            /// Initializes a new instance of HidSharpDeviceWrapperForWindows that wraps a given HidSharp.HidDevice instance.
            /// </summary>
            /// <param name="device">The HidSharp.HidDevice that is wrapped into an IDevice.</param>
            /// <exception cref="ArgumentNullException">Provided value for <paramref name="device"/> is null.</exception>
            public HidSharpDeviceWrapperForWindows(HidDevice device) : base(device)
            {
            }

            /// <summary>
            /// Sends a feature report to the device, whose content is given by <paramref name="buffer"/>.
            /// If sending a feature report is not supported, returns false.
            /// </summary>
            /// <param name="buffer">Feature report which is to be sent to the device.</param>
            public override bool SetFeature(IEnumerable<byte> buffer)
            {
                // The native handle is opened with no read or write access, which is enough for
                // HID feature ioctls. The using block closes it on return.
                using (var fileHandle = this.OpenDevice())
                {
                    var buff = buffer.ToArray();
                    // A native false is returned as is. An invalid handle leads to false, not an
                    // exception.
                    return HidD_SetFeature(fileHandle, buff, buff.Length);
                }
            }

            /// <summary>
            /// Gets a feature report from the device.
            /// </summary>
            /// <param name="buffer">A buffer of chosen Report ID followed by zeros.</param>
            public override bool GetFeature(ref byte[] buffer)
            {
                using (var fileHandle = this.OpenDevice())
                {
                    // The native result is ignored, so this always reports success, and the buffer
                    // may be left unchanged.
                    HidD_GetFeature(fileHandle, buffer, buffer.Length);
                    return true;
                }
            }

            /// <summary>
            /// Opens a native device handle.
            /// </summary>
            private SafeHandle OpenDevice()
            {
                // Each feature call opens a fresh handle. Read sharing allows other readers of the
                // device to keep it open at the same time.
                return CreateFile(this.DevicePath, FileAccessNone, FileShareRead, IntPtr.Zero, CreationDispositionOpenExisting, FileAttributesDevice, IntPtr.Zero);
            }
        }
    }
}
