// Stand-in for System.Management (WMI), which Mono does not implement. It has only the members
// that Hardware calls, and answers its two queries from this machine's own data:
// Win32_OperatingSystem's Name in Windows' form "<OS name>|<system folder>|\Device\Harddisk<N>\Partition<M>",
// and Win32_DiskDrive by Index. Disks are counted as /sys/block lists them, less loop, ram and
// zram devices. A value that Linux lacks comes back as an empty string.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public IEnumerable<ManagementObject> Get()
        {
            List<string> disks = Directory.GetDirectories("/sys/block").Select(Path.GetFileName)
                .Where(name => !Regex.IsMatch(name, "^(loop|ram|zram)")).OrderBy(name => name, StringComparer.Ordinal).ToList();
            var found = new List<ManagementObject>();
            if (query.IndexOf("Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                found.Add(new ManagementObject(new Dictionary<string, object>
                {
                    { "Name", OsName() + "|" + Environment.SystemDirectory + "|" + RootPartition(disks) }
                }));
            }
            else if (query.IndexOf("Win32_DiskDrive", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                Match index = Regex.Match(query, @"Index\s*=\s*(\d+)", RegexOptions.IgnoreCase);
                int disk = index.Success ? int.Parse(index.Groups[1].Value) : -1;
                if (disk >= 0 && disk < disks.Count)
                {
                    string folder = Path.Combine("/sys/block", disks[disk]);
                    string serial = Read(Path.Combine(folder, "device/serial"));
                    found.Add(new ManagementObject(new Dictionary<string, object>
                    {
                        { "Model", Read(Path.Combine(folder, "device/model")) },
                        { "SerialNumber", serial != "" ? serial : Read(Path.Combine(folder, "serial")) },
                        { "SystemName", Environment.MachineName }
                    }));
                }
            }
            return found;
        }

        private static string OsName()
        {
            string line = File.Exists("/etc/os-release")
                ? File.ReadAllLines("/etc/os-release").FirstOrDefault(l => l.StartsWith("PRETTY_NAME="))
                : null;
            return line == null ? "" : line.Substring("PRETTY_NAME=".Length).Trim('"');
        }

        /// <summary>
        /// The disk and partition that hold "/". When "/" is on no listed disk (an overlay, say),
        /// the first disk's whole device stands for it.
        /// </summary>
        private static string RootPartition(List<string> disks)
        {
            string device = File.ReadAllLines("/proc/mounts").Select(l => l.Split(' '))
                .Where(f => f.Length > 1 && f[1] == "/").Select(f => Path.GetFileName(f[0])).LastOrDefault() ?? "";
            for (int disk = 0; disk < disks.Count; disk++)
            {
                string partition = device == disks[disk] ? "0" : Read(Path.Combine("/sys/block", disks[disk], device, "partition"));
                if (partition != "")
                {
                    return @"\Device\Harddisk" + disk + @"\Partition" + partition;
                }
            }
            return @"\Device\Harddisk0\Partition0";
        }

        private static string Read(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path).Trim() : "";
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string name]
        {
            get { return properties[name]; }
        }
    }
}
