// Stand-in for USBClassLibrary (outside code that no registry serves): the USB device
// notifications of the capture window. No USB device is watched here; the stand-in document
// camera counts as present.
using System;

namespace USBClassLibrary
{
    public class USBClass
    {
        /// <summary>Vendor and product of the document camera the capture window looks for.</summary>
        private const uint CameraVendor = 11030u;
        private const uint CameraProduct = 26249u;

        public struct DeviceProperties
        {
        }

        public class USBDeviceEventArgs : EventArgs
        {
        }

        public delegate void USBDeviceEventHandler(object sender, USBDeviceEventArgs e);

        /// <summary>Raised when a USB device is removed; nothing is removed here.</summary>
        public event USBDeviceEventHandler USBDeviceRemoved;

        public bool RegisterForDeviceChange(bool register, IntPtr windowHandle)
        {
            return true;
        }

        /// <summary>True for the document camera, the one device present.</summary>
        public static bool GetUSBDevice(uint vendorId, uint productId, ref DeviceProperties properties, bool getComPort, uint? mi)
        {
            return vendorId == CameraVendor && productId == CameraProduct;
        }
    }
}
