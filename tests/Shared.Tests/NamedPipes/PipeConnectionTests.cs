using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.CSharp;
using QuariTo.NamedPipes;
using QuariTo.NamedPipes.Interop;
using Xunit;

namespace Shared.Tests.NamedPipes
{
    public class PipeConnectionTests
    {
        // The client side of the round trip runs in its own process: two requests, each on a new connection.
        private const string ClientProgram = @"
class Client {
    static void Main(string[] args) {
        for (int i = 0; i < 2; i++) {
            using (var c = new QuariTo.NamedPipes.ClientPipeConnection(@""\\.\pipe\"" + args[0], ""."")) {
                c.Connect();
                c.WriteBytes(System.Text.Encoding.UTF8.GetBytes(""ping"" + i));
                System.Console.WriteLine(System.Text.Encoding.UTF8.GetString(c.ReadBytes()));
                c.Close();
            }
        }
    }
}";

        private static string NewName()
        {
            return "PipeTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        [Fact]
        public void RoundTripWithAnotherProcess()
        {
            string name = NewName();
            string binDir = Path.GetDirectoryName(new Uri(typeof(ClientPipeConnection).Assembly.CodeBase).LocalPath);
            string exe = Path.Combine(Path.GetTempPath(), name + ".exe");
            CompilerParameters options = new CompilerParameters(new[] { "System.dll", Path.Combine(binDir, "QuariTo.NamedPipes.dll") }, exe);
            options.GenerateExecutable = true;
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options, ClientProgram);
            Assert.Empty(compiled.Errors);

            using (ServerPipeConnection server = new ServerPipeConnection(name, 512, 512, -1, false))
            {
                Task serving = Task.Run(() =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        server.Connect();
                        Assert.Equal(InterProcessConnectionState.ConnectedToClient, server.GetState());
                        server.WriteBytes(Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(server.ReadBytes()).ToUpperInvariant()));
                        server.Disconnect();
                    }
                });
                ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + name) { UseShellExecute = false, RedirectStandardOutput = true };
                psi.EnvironmentVariables["MONO_PATH"] = binDir;
                using (Process client = Process.Start(psi))
                {
                    string output = client.StandardOutput.ReadToEnd();
                    Assert.True(client.WaitForExit(30000));
                    Assert.True(serving.Wait(5000));
                    Assert.Equal("PING0\nPING1\n", output.Replace("\r", ""));
                }
            }
            File.Delete(exe);
        }

        [Fact]
        public void MessageOverTheServerLimitIsRefused()
        {
            string name = NewName();
            using (ServerPipeConnection server = new ServerPipeConnection(name, 512, 512, 10, false))
            using (ClientPipeConnection client = new ClientPipeConnection(name))
            {
                Task<Exception> serving = Task.Run(() =>
                {
                    server.Connect();
                    return Record.Exception(() => server.ReadBytes());
                });
                client.Connect();
                client.WriteBytes(new byte[11]);
                Assert.IsType<InterProcessIOException>(serving.Result);
            }
        }

        [Fact]
        public void MissingPipeFailsToConnect()
        {
            ClientPipeConnection client = new ClientPipeConnection(NewName(), "SERVER");
            Assert.False(client.TryConnect());
            Assert.Throws<InterProcessIOException>(() => client.Connect());
        }
    }
}
