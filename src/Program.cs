using OpenHardwareMonitor.Hardware;
using System;
using System.Timers;

namespace CPU_Temperature
{
    class Program
    {
        static void Main(string[] args)
        {
            //creating a Computer object // instantiate object
            // source As OpenHardwareMonitor.Hardware.Computer
            Computer MyComputer = new Computer
            {
                CPUEnabled = true, // get the Info about CPU
                GPUEnabled = true  // get the Info About GPU

            };
            MyComputer.Open(); // to open found Computer Hardware to get info  // get info

            // Enabled is set before Elapsed is attached, so a tick that fires before the handler
            // is added does nothing.
            Timer timer = new Timer
            {
                Enabled = true, // enable this timer
                Interval = 1000, // 1 second

            };
            timer.Elapsed += (sender, e) => // this will elapsed // lamda expression
            {
                // Each tick redraws the whole screen, so only the latest readings stay visible.
                Console.Clear(); // clear shell
                Console.WriteLine("{0}\n", DateTime.Now);
                foreach (var MyHardware in MyComputer.Hardware)  // a varible used in foreach let as 
                                                                 // MyHardware store instance of computer calss then take hardware as a list from it
                {
                    /// <summary>
                    /// Updates all sensor values of the hardware item.
                    /// </summary>
                    MyHardware.Update(); // update 
                    Console.WriteLine("{0}: {1}",  MyHardware.HardwareType, MyHardware.Name);

                    foreach (var sensor in MyHardware.Sensors)  // next take sensor points as a list
                    {
                        if (sensor.SensorType == SensorType.Temperature) // if sensor points is temperature then  print it 
                        {
                            Console.WriteLine("{0}: {1}°C",  // show them in Console.
                               sensor.Name, // show  sensors are availabe Like i7-1165G7 , U , CPU Core , or Ina Hard sensor is available or anything
                               sensor.Value // show its  value
                               );
                        }
                    }
                    Console.WriteLine(); // be a space print 
                }
                Console.WriteLine("Press Enter to exit");
            
            };

            // Blocks the main thread so the process stays alive; the timer raises Elapsed on
            // thread-pool threads, so without this read Main would return and the program would
            // end before any tick.
            Console.ReadLine(); 
            timer.Stop();
            MyComputer.Close();
        }
    }
}
