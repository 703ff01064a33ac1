using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace WelbeTia.Tests
{
    /// <summary>
    /// The SqlServer stand-in on a free loopback port (login sa, password clave) with its own copy
    /// of the sample databases, and the stubs folders at the front of PATH.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        public static readonly string Root = FindRoot();
        static readonly string PlainPath = Environment.GetEnvironmentVariable("PATH");
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly int Port;
        readonly Process Listener;

        public StandIn()
        {
            Directory.CreateDirectory(DataFolder);
            foreach (string Database in Directory.GetDirectories(Path.Combine(Root, "stubs", "SqlServer", "Sample")))
            {
                string Copy = Path.Combine(DataFolder, Path.GetFileName(Database));
                Directory.CreateDirectory(Copy);
                foreach (string File in Directory.GetFiles(Database))
                    System.IO.File.Copy(File, Path.Combine(Copy, Path.GetFileName(File)));
            }

            TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
            Probe.Start();
            Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
            Probe.Stop();

            Listener = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Root, "stubs", "bin", "SqlServer.exe") + "\" \"" + DataFolder + "\" " + Port + " sa clave")
            { UseShellExecute = false, RedirectStandardOutput = true });
            Listener.StandardOutput.ReadLine();
            UsePath(true);
        }

        public static void UsePath(bool WithStubs, string Before = null)
        {
            Environment.SetEnvironmentVariable("PATH", (Before == null ? "" : Before + ":") +
                (WithStubs ? Path.Combine(Root, "stubs") + ":" + Path.Combine(Root, "stubs", "bin") + ":" : "") + PlainPath);
        }

        public string Journal(string Database)
        {
            string FilePath = Path.Combine(DataFolder, Database, "journal.sql");
            return File.Exists(FilePath) ? File.ReadAllText(FilePath) : "";
        }

        public void Dispose()
        {
            UsePath(true);
            Listener.Kill();
            Listener.WaitForExit();
            Directory.Delete(DataFolder, true);
        }

        static string FindRoot()
        {
            string Folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Folder, "WelbeTia.sln")))
                Folder = Path.GetDirectoryName(Folder.TrimEnd('/'));
            return Folder;
        }
    }
}
