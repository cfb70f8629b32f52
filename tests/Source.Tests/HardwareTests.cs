/*
 * Checks that getHardDiskInfo reads its serial from the disk named in its WindowsName. The disk
 * number after \Device\Harddisk at the end of that name is fed into a Win32_DiskDrive query by
 * Index, and exactly one disk must come back with the same SerialNumber.
 */
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using Xunit;

namespace Source.Tests
{
    public class HardwareTests
    {
        [Fact]
        public void DiskInfoIsTheDiskThatTheOsNameNames()
        {
            var info = new Hardware().getHardDiskInfo();
            Match disk = Regex.Match(info.WindowsName, @"\|\\Device\\Harddisk(\d)\\Partition\d+$");
            Assert.True(disk.Success, info.WindowsName);
            object serial = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE Index=" + disk.Groups[1].Value)
                .Get().Cast<ManagementObject>().Single()["SerialNumber"];
            Assert.Equal(serial, info.HardDiskSerialNo);
        }
    }
}
