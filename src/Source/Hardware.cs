/*
 * Finds the disk the operating system booted from using WMI. The Win32_OperatingSystem Name text
 * holds a device path with "Harddisk" followed by the disk number, and that number picks the
 * Win32_DiskDrive row. Its Model, SystemName and SerialNumber are then copied into a new Hardware
 * object.
 */
using System;
using System.Management;

namespace Source
{
    class Hardware
    {
        public string WindowsName { get; set; }
        public string HardDiskModel { get; set; }
        public string HardDiskType { get; set; }
        public string HardDiskSerialNo { get; set; }
        public Hardware getHardDiskInfo()
        {
            ManagementObjectSearcher MOS = new ManagementObjectSearcher("Select * from Win32_OperatingSystem");
            var caption = string.Empty;
            foreach (ManagementObject os in MOS.Get())
            {
                caption = os["Name"].ToString();
            }
            // 8 is the length of "Harddisk", so only the one character after it is read as the
            // disk index. If the marker is absent, IndexOf gives -1 and the character at position
            // 7 is read, which throws a FormatException unless it is a digit.
            int digitIndex = caption.IndexOf("Harddisk") + 8;
            int indice = Convert.ToInt16(caption.Substring(digitIndex, 1));
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE Index=" + indice + "");
            Hardware HardDrive = new Hardware();
            foreach (ManagementObject wmi_HD in searcher.Get())
            {
                HardDrive.HardDiskModel = wmi_HD["Model"].ToString();
                HardDrive.HardDiskType = wmi_HD["SystemName"].ToString();
                HardDrive.HardDiskSerialNo = wmi_HD["SerialNumber"].ToString();
            }
            HardDrive.WindowsName = caption;
            return HardDrive;
        }
    }
}
