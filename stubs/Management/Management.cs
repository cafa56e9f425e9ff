// Stand-in for WMI (System.Management), which Mono does not implement. It answers the one class that
// WebIndex asks for, Win32_Processor, with one processor read from this machine's /proc/cpuinfo, whose
// ProcessorId is in WMI's form: the feature bits (EDX) and the signature (EAX) of CPUID leaf 1 in hex.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    /// <summary>
    /// Reads the first processor's block of /proc/cpuinfo into a name-to-value table, rebuilds the
    /// CPUID values from its family, model, stepping and flags, and returns that ID through a
    /// collection of one object whose single property is looked up without regard to case.
    /// </summary>
    public class ManagementClass
    {
        private const string CpuInfo = "/proc/cpuinfo";

        // Bit n of CPUID leaf 1's EDX, by the name that Linux gives it in "flags".
        private static readonly string[] edxFlags = { "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", "", "sep",
            "mtrr", "pge", "mca", "cmov", "pat", "pse36", "pn", "clflush", "", "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe" };

        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            List<ManagementObject> instances = new List<ManagementObject>();
            // Any other class name, or a machine without /proc/cpuinfo, gives an empty collection
            // here, where WMI fails with an invalid-class error.
            if (string.Equals(path, "Win32_Processor", StringComparison.OrdinalIgnoreCase) && File.Exists(CpuInfo))
            {
                instances.Add(new ManagementObject("ProcessorId", ReadProcessorId()));
            }
            return new ManagementObjectCollection(instances);
        }

        private static string ReadProcessorId()
        {
            // The first processor's lines run up to the first blank line.
            Dictionary<string, string> cpu = new Dictionary<string, string>();
            foreach (string line in File.ReadLines(CpuInfo))
            {
                if (line.Trim().Length == 0)
                    break;
                int colon = line.IndexOf(':');
                if (colon > 0)
                    cpu[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }

            int family = ReadNumber(cpu, "cpu family");
            int model = ReadNumber(cpu, "model");
            int stepping = ReadNumber(cpu, "stepping");
            uint eax = (uint)((stepping & 0xF) | (model & 0xF) << 4 | (Math.Min(family, 15) & 0xF) << 8
                | (model >> 4 & 0xF) << 16 | (Math.Max(family - 15, 0) & 0xFF) << 20);

            string flags;
            cpu.TryGetValue("flags", out flags);
            string[] flagNames = (flags ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            uint edx = 0;
            for (int bit = 0; bit < edxFlags.Length; bit++)
            {
                if (Array.IndexOf(flagNames, edxFlags[bit]) >= 0)
                    edx |= 1u << bit;
            }
            return edx.ToString("X8") + eax.ToString("X8");
        }

        private static int ReadNumber(Dictionary<string, string> cpu, string name)
        {
            string value;
            int number;
            return cpu.TryGetValue(name, out value) && int.TryParse(value, out number) ? number : 0;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private readonly PropertyDataCollection properties = new PropertyDataCollection();

        internal ManagementObject(string name, object value)
        {
            properties.Add(name, value);
        }

        public PropertyDataCollection Properties
        {
            get { return properties; }
        }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        internal void Add(string name, object value)
        {
            properties.Add(name, new PropertyData(value));
        }

        public PropertyData this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }

    public class PropertyData
    {
        private readonly object value;

        internal PropertyData(object value)
        {
            this.value = value;
        }

        public object Value
        {
            get { return value; }
        }
    }
}
