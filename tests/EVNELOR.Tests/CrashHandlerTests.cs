// Crash handler (job A3): Program.GlobalUnhandledException logs the error and, on Yes, resets the settings.
// It ends with Application.Exit, so this collection runs last (TestEnv.cs).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EVNELOR.Tests
{
    [Collection(Name)]
    public class CrashHandlerTests
    {
        public const string Name = "Crash handler";

        [Fact]
        public void UnhandledException_IsLogged_AndYesResetsTheSettings()
        {
            var dir = Path.Combine(Path.GetTempPath(), "crashtests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            GALNOTO.Config.Config.ConfigFilePath = dir + "license.json";
            SharedState.logFilePath = dir + "error.log";
            SharedState.Config = GALNOTO.Config.Config.Load();
            SharedState.Config.GeneralConfig.EnableAutoInput = true;
            SharedState.Config.Save();

            // Presses the first button of each box: Yes on "reset?", OK on "reset done".
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        box.Controls.OfType<Button>().First().PerformClick();
                    }
                };
                timer.Start();
                var handler = typeof(SharedState).Assembly.GetType("Program").GetMethod("GlobalUnhandledException", BindingFlags.NonPublic | BindingFlags.Static);
                handler.Invoke(null, new object[] { null, new UnhandledExceptionEventArgs(new InvalidOperationException("crash-handler-test"), false) });
            }

            Assert.Contains("crash-handler-test", File.ReadAllText(SharedState.logFilePath));
            Assert.False(GALNOTO.Config.Config.Load().GeneralConfig.EnableAutoInput);
        }
    }
}
