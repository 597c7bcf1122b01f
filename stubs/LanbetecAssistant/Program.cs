// Stand-in for LanbetecAssistant.exe, the main desktop program, which is not rebuilt here: it
// prints the command line it was started with, then each message that arrives on the pipe that
// ApkUtil writes to while the program runs.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace LanbetecAssistant
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine(Environment.CommandLine);
            while (true)
            {
                using (NamedPipeServerStream pipe = new NamedPipeServerStream("LanbetecAssistant_IPCPipe", PipeDirection.In))
                {
                    pipe.WaitForConnection();
                    using (StreamReader reader = new StreamReader(pipe, Encoding.Default))
                    {
                        Console.WriteLine(reader.ReadToEnd());
                    }
                }
            }
        }
    }
}
