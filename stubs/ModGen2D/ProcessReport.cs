// Stands in for the end report of the maker's 2D programs ModGen2D.exe and Clipper2D.exe: started with
// -pipe, they send their last message and the closing empty message over the named pipe that bears their
// process id, where the program listens (022 ProcessStarter), each message after the header giving its size.
using System;
using System.Diagnostics;
using Fog.Project.HE7Flooding2D;
using Google.Protobuf;

namespace ModGen2D
{
    internal static class ProcessReport
    {
        /// <summary>
        /// Reports the end (Finished with the text, or Failed with the error), through the pipe when the
        /// arguments ask for it, else on the console; returns the exit code.
        /// </summary>
        public static int End(string[] args, string text, string error)
        {
            if (Array.IndexOf(args, "-pipe") < 0)
            {
                Console.WriteLine(error ?? text);
                return error == null ? 0 : 1;
            }
            var client = new NamedPipeClient(Process.GetCurrentProcess().Id.ToString());
            client.Start();
            var message = new ProcessMessage
            {
                Type = error == null ? ProcessMessage.Types.MessageType.Finished : ProcessMessage.Types.MessageType.Failed,
                Text = error ?? text
            };
            byte[] data = message.ToByteArray();
            client.WriteMessage(new ProcessMessage.Types.Header { Size = data.Length }.ToByteArray());
            client.WriteMessage(data);
            client.WriteMessage(new ProcessMessage.Types.Header { Size = -1 }.ToByteArray());
            client.Stop();
            return error == null ? 0 : 1;
        }
    }
}
