// Stand-in for System.Management (WMI), which Mono does not implement: it holds only the members
// that WebTools calls, and serves Win32_Processor alone, one instance read from this machine
// (lscpu and /proc/cpuinfo). A property the machine does not report is null, as WMI gives it.
// Compiled into 网站监控 only where the OS is not Windows.

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace System.Management
{
    public class PropertyData
    {
        public object Value { get; set; }
    }

    public class ManagementObject
    {
        public Dictionary<string, PropertyData> Properties = new Dictionary<string, PropertyData>();

        public object GetPropertyValue(string propertyName)
        {
            return Properties[propertyName].Value;
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementClass
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            ManagementObjectCollection col = new ManagementObjectCollection();
            if (path == "Win32_Processor")
            {
                col.Add(Processor());
            }
            return col;
        }

        // Win32_Processor: Name, CurrentClockSpeed (whole MHz) and ProcessorId (hex)
        private static ManagementObject Processor()
        {
            Dictionary<string, string> cpuinfo = Fields(File.ReadAllText("/proc/cpuinfo").Split(new[] { "\n\n" }, StringSplitOptions.None)[0]);
            Dictionary<string, string> lscpu = Fields(Lscpu());

            string name, mhz, id = null;
            if (!lscpu.TryGetValue("Model name", out name))
            {
                cpuinfo.TryGetValue("model name", out name);
            }
            if (!lscpu.TryGetValue("CPU max MHz", out mhz) && !lscpu.TryGetValue("CPU MHz", out mhz))
            {
                cpuinfo.TryGetValue("cpu MHz", out mhz);
            }

            if (cpuinfo.ContainsKey("cpu family"))
            {
                // x86: the CPUID signature (EAX of leaf 1) from family, model and stepping
                int family = int.Parse(cpuinfo["cpu family"]), model = int.Parse(cpuinfo["model"]);
                int stepping = int.Parse(cpuinfo["stepping"]);
                int sig = stepping | (model & 0xF) << 4 | (model >> 4) << 16;
                sig |= family < 15 ? family << 8 : 15 << 8 | (family - 15) << 20;
                id = sig.ToString("X8");
            }
            else if (cpuinfo.ContainsKey("CPU implementer"))
            {
                // Arm: MIDR_EL1, implementer, variant, architecture 0xF, part and revision
                long midr = Hex(cpuinfo["CPU implementer"]) << 24 | Hex(cpuinfo["CPU variant"]) << 20 | 0xFL << 16
                    | Hex(cpuinfo["CPU part"]) << 4 | long.Parse(cpuinfo["CPU revision"]);
                id = midr.ToString("X8");
            }

            ManagementObject mo = new ManagementObject();
            mo.Properties["Name"] = new PropertyData { Value = name };
            mo.Properties["CurrentClockSpeed"] = new PropertyData { Value = mhz == null ? null : (object)(uint)Math.Round(double.Parse(mhz, CultureInfo.InvariantCulture)) };
            mo.Properties["ProcessorId"] = new PropertyData { Value = id };
            return mo;
        }

        private static long Hex(string s)
        {
            return Convert.ToInt64(s, 16);
        }

        // "key : value" lines; the first of each key is kept
        private static Dictionary<string, string> Fields(string text)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            foreach (string line in text.Split('\n'))
            {
                int i = line.IndexOf(':');
                string key = i > 0 ? line.Substring(0, i).Trim() : "";
                if (key != "" && !d.ContainsKey(key))
                {
                    d[key] = line.Substring(i + 1).Trim();
                }
            }
            return d;
        }

        private static string Lscpu()
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo("lscpu") { UseShellExecute = false, RedirectStandardOutput = true };
                psi.EnvironmentVariables["LC_ALL"] = "C";
                using (Process p = Process.Start(psi))
                {
                    string s = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return s;
                }
            }
            catch
            {
                return "";
            }
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly ManagementClass cls;

        // Only "SELECT * FROM <class>" queries: the class is the query's last word.
        public ManagementObjectSearcher(string scope, string queryString)
        {
            string[] words = queryString.Trim().Split(' ');
            cls = new ManagementClass(words[words.Length - 1]);
        }

        public ManagementObjectCollection Get()
        {
            return cls.GetInstances();
        }
    }
}
