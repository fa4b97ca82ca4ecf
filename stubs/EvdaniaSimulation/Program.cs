// Stands in for the maker's 2D simulation EvdaniaSimulation.exe, installed beside the simulation engine.
// It takes the arguments the program starts it with, --modelDbPath "<model database>" --param "<2D
// parameter set>" [--lang en], checks that the model database exists and sends its closing message
// (SimulationFinishedDTO) over the named pipe that bears its process id, where the program listens. It
// computes nothing and writes no results.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using Evdania.Simulation.Messages;
using Google.Protobuf;

namespace EvdaniaSimulation
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int at = Array.IndexOf(args, "--modelDbPath");
            string model = at >= 0 && at + 1 < args.Length ? args[at + 1] : null;
            at = Array.IndexOf(args, "--param");
            string set = at >= 0 && at + 1 < args.Length ? args[at + 1] : null;
            bool found = model != null && File.Exists(model);
            var finished = new SimulationFinishedDTO
            {
                Error = !found,
                Message = found ? "Simulation of parameter set " + set + " ended." : "Model database not found: " + model
            };
            using (var pipe = new NamedPipeClientStream(".", Process.GetCurrentProcess().Id.ToString(), PipeDirection.Out))
            {
                pipe.Connect(10000);
                finished.WriteTo(pipe);
                pipe.Flush();
            }
            return found ? 0 : 1;
        }
    }
}
