/*
 * Builds a fake hwmon tree in a temporary folder, points HWMON_ROOT at it, swaps the console
 * streams, runs the CPU_Temperature entry point and checks what it printed.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

namespace CPU_Temperature.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Stands in for the keyboard: every ReadLine waits 2.5 seconds, then returns an empty line
        /// as if Enter were pressed.
        /// </summary>
        class EnterLater : TextReader
        {
            public override string ReadLine()
            {
                Thread.Sleep(2500);
                return "";
            }
        }

        static void Write(string root, string folder, string file, string text)
        {
            Directory.CreateDirectory(Path.Combine(root, folder));
            File.WriteAllText(Path.Combine(root, folder, file), text + "\n");
        }

        [Fact]
        public void ShowsCpuAndGpuTemperaturesUntilEnter()
        {
            string root = Directory.CreateTempSubdirectory().FullName;
            Write(root, "hwmon0", "name", "coretemp");
            Write(root, "hwmon0", "temp1_input", "45500");
            Write(root, "hwmon0", "temp1_label", "Package id 0");
            Write(root, "hwmon0", "fan1_input", "1200");
            Write(root, "hwmon1", "name", "amdgpu");
            Write(root, "hwmon1", "temp1_input", "51500");
            Environment.SetEnvironmentVariable("HWMON_ROOT", root);
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new EnterLater());

            Assembly.Load("CPU_Temperature").EntryPoint.Invoke(null, new object[] { new string[0] });

            string shown = output.ToString();
            // Output must not grow after Invoke has returned, so no printing may go on once the
            // entry point is done.
            Thread.Sleep(1500);
            Assert.Equal(shown, output.ToString());
            // 45500 divided by 1000 gives 45.5, and the label file supplies the sensor name.
            Assert.Contains("CPU: coretemp\nPackage id 0: 45.5°C\n", shown);
            // hwmon1 has no label file, so the sensor id temp1 is shown instead.
            Assert.Contains("GPU: amdgpu\ntemp1: 51.5°C\n", shown);
            Assert.Contains("Press Enter to exit", shown);
            // Only temperatures are expected, so the fan on hwmon0 must not appear.
            Assert.DoesNotContain("fan1", shown);
        }
    }
}
