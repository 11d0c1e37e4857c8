// Stand-in for the OpenHardwareMonitor library: reads Linux's /sys/class/hwmon, or the folder named by HWMON_ROOT.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OpenHardwareMonitor.Hardware
{
    public enum HardwareType { CPU, GPU }

    public enum SensorType { Temperature, Fan }

    public class Computer
    {
        public bool CPUEnabled, GPUEnabled;
        public List<Hardware> Hardware = new List<Hardware>();

        public void Open()
        {
            string root = Environment.GetEnvironmentVariable("HWMON_ROOT") ?? "/sys/class/hwmon";
            if (!Directory.Exists(root))
                return;
            foreach (string folder in Directory.GetDirectories(root).Order())
            {
                string name = File.ReadAllText(Path.Combine(folder, "name")).Trim();
                if (CPUEnabled && name is "coretemp" or "k10temp")
                    Hardware.Add(new Hardware { HardwareType = HardwareType.CPU, Name = name, Folder = folder });
                if (GPUEnabled && name is "amdgpu" or "radeon" or "nouveau")
                    Hardware.Add(new Hardware { HardwareType = HardwareType.GPU, Name = name, Folder = folder });
            }
        }

        public void Close() => Hardware.Clear();
    }

    public class Hardware
    {
        public HardwareType HardwareType;
        public string Name;
        internal string Folder;
        public List<Sensor> Sensors = new List<Sensor>();

        public void Update()
        {
            // Each call rebuilds every Sensor object, and the list stays empty until the first
            // call; OpenHardwareMonitor creates its sensors once and Update only refreshes their
            // values.
            Sensors.Clear();
            foreach (string input in Directory.GetFiles(Folder, "temp*_input").Concat(Directory.GetFiles(Folder, "fan*_input")).Order())
            {
                string id = Path.GetFileName(input).Replace("_input", "");
                string label = Path.Combine(Folder, id + "_label");
                string name = File.Exists(label) ? File.ReadAllText(label).Trim() : id;
                float value = float.Parse(File.ReadAllText(input));
                if (id.StartsWith("temp"))
                    Sensors.Add(new Sensor { SensorType = SensorType.Temperature, Name = name, Value = value / 1000 });
                else
                    Sensors.Add(new Sensor { SensorType = SensorType.Fan, Name = name, Value = value });
            }
        }
    }

    public class Sensor
    {
        public SensorType SensorType;
        public string Name;
        public float? Value;
    }
}
