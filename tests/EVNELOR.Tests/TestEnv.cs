using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit.Abstractions;
using Xunit.Sdk;

// Runs before any test: the settings folder points at a temp folder, so no test reaches
// Config.GetSettingPath's command-line branch (under the runner argv[1] is the test assembly).
[assembly: Xunit.TestFramework("EVNELOR.Tests.TestEnv", "EVNELOR.Tests")]
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.TestCollectionOrderer("EVNELOR.Tests.CrashHandlerLast", "EVNELOR.Tests")]

namespace EVNELOR.Tests
{
    public sealed class TestEnv : XunitTestFramework
    {
        public TestEnv(IMessageSink sink) : base(sink)
        {
            var dir = Path.Combine(Path.GetTempPath(), "evnelor-tests-" + System.Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            GALNOTO.Config.Config.SettingPath = dir;
            GALNOTO.Config.Config.ConfigFilePath = dir + "license.json";
        }
    }

    /// <summary>The crash handler ends with Application.Exit, so its collection runs last.</summary>
    public sealed class CrashHandlerLast : Xunit.ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return collections.OrderBy(c => c.DisplayName == CrashHandlerTests.Name);
        }
    }
}
