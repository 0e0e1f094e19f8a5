/*
 * Exercises settings loading, the named-pipe gRPC service, the check record and the editor and
 * plug-in clients against real files in fresh temp folders. Cfg.SettingPath, Cfg.ConfigFilePath
 * and SharedState are static and shared by every test, so each test points them at its own folder
 * first. The SharedState collection makes xunit run these tests one at a time with the other
 * classes of that collection. StartServerAndConnect starts the server once per process and keeps
 * it for all later tests, each of which opens a new client channel. The licence flag is cleared
 * before every call, so the gated results hold whatever an earlier test set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using EditorStandIn;
using GALNOTO.Config.SubConfig;
using GALNOTO.Config.SubConfig.Plugins;
using GALNOTO.Data;
using GALNOTO.EVNELOR.IPC.Model;
using GALNOTO.EVNELOR.IPC.Model.Generated;
using GALNOTO.EVNELOR.Model;
using GALNOTO.EVNELOR.Model.Engine;
using GALNOTO.EVNELOR.Plugin;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using GrpcDotNetNamedPipes;
using Xunit;
using Cfg = GALNOTO.Config.Config;
using Symbol = GALNOTO.EVNELOR.Model.Symbol;

namespace EVNELOR.Tests
{
    /// <summary>
    /// 設定ファイル (GALNOTO.Config.Config = EvnelorConfig)、IPC (gRPC EvnelorService / RewriteClient)、
    /// チェック記録 (Checked.json)、プラグイン AddSymbolToClaim (helper "cfg" の範囲)
    /// </summary>
    [Collection("SharedState")]
    public class ConfigIpcTests
    {
        static string TempDir()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call yields a new, empty
            // folder whose name is safe in a path.
            var d = Path.Combine(Path.GetTempPath(), "cfg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        static string UseSettingsFolder()
        {
            var dir = TempDir();
            // Both paths are static, so they stay in force for every later test until another call
            // replaces them.
            Cfg.SettingPath = dir;
            Cfg.ConfigFilePath = Path.Combine(dir, "license.json");
            return dir;
        }

        public ConfigIpcTests()
        {
            // SharedState's static fields read GetSettingFolderPath() (Mono may run them as soon as a test
            // method touching SharedState is compiled); under xunit argv[1] is not a folder, so fix it first
            if (Cfg.SettingPath == string.Empty)
            {
                // Runs only while the path is still empty, so a folder that an earlier test chose
                // is kept rather than replaced.
                UseSettingsFolder();
            }
        }

        // ---- settings (job A1/A2: Load at start, Save at exit) ----

        [Fact]
        public void Settings_DamagedFile_GivesDefaultsAndKeepsTheFileUntilSave()
        {
            UseSettingsFolder();
            // The XML is cut off after two opening tags, so it cannot be parsed and Load must fall
            // back to defaults.
            File.WriteAllText(Cfg.ConfigFilePath, "<Config><LicenseConfig>");

            Cfg loaded = null;
            // Load shows a MessageBox for a damaged file: close it (Mono's MessageBoxForm) from a timer inside its modal loop
            using (var timer = new Timer { Interval = 300 })
            {
                // The Tick handler runs inside the modal loop of the message box that Load shows.
                // ToList copies the matching forms first, because closing a form changes
                // Application.OpenForms while it is being enumerated.
                timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) f.Close(); };
                timer.Start();
                loaded = Cfg.Load();
            }

            // A damaged file still counts as an existing one, so this is not treated as a first
            // start, and every other value comes from the defaults.
            Assert.False(loaded.IsFirstBoot);
            Assert.Equal(string.Empty, loaded.LicenseConfig.LicenseKey);
            Assert.Equal(IpcVersion.V2, loaded.PluginsConfig.IpcVer);
            // Load leaves the broken text on disk; the file is only replaced when the settings are
            // saved.
            Assert.Equal("<Config><LicenseConfig>", File.ReadAllText(Cfg.ConfigFilePath));
        }

        // ---- gRPC EvnelorService (F1), started as the program starts it ----

        static readonly object startLock = new object();
        /// <summary>
        /// Set under startLock once the service host task has finished, so later calls skip the
        /// start and reuse the running server.
        /// </summary>
        static bool started;

        static EvnelorService.EvnelorServiceClient StartServerAndConnect()
        {
            lock (startLock)
            {
                if (!started)
                {
                    UseSettingsFolder();
                    SharedState.Config = Cfg.Load();
                    // StartTask hands back a task that has not been started, so it is started here
                    // and waited on before any client connects.
                    var task = ServiceHostBootstrap.StartTask();
                    task.Start();
                    task.Wait();
                    started = true;
                }
            }
            // the gate reads the current settings: no licence
            SharedState.Config.LicenseConfig.RewriteEnabled = false;
            // A new channel is made on every call, all of them pointing at the single server
            // started above through Parameters.PipeName.
            var channel = new NamedPipeChannel(".", Parameters.PipeName, new NamedPipeChannelOptions { ConnectionTimeout = Parameters.ConnectionTimeout });
            return new EvnelorService.EvnelorServiceClient(channel);
        }

        [Fact]
        public void EvnelorService_WithoutLicence_EchoAnswersAndGatedCallsAreRefused()
        {
            var client = StartServerAndConnect();

            // Echo must return without an exception, which shows that it lies outside the licence
            // gate while the five calls below lie inside it.
            client.Echo(new Empty());

            var refused = new List<System.Action>
            {
                () => client.Parse(new ParseRequest { FileName = "a.txt" }),
                () => client.ParseWithText(new ParseWithTextRequest { Text = "本体１０" }),
                () => client.GetCurrentInfo(new Empty()),
                () => client.ParseSimple(new ParseRequestSimple { Text = "本体１０" }),
                () => client.CreateCheckRecord(new Empty()),
            };
            foreach (var call in refused)
            {
                var e = Assert.Throws<RpcException>(call);
                Assert.Equal(StatusCode.PermissionDenied, e.StatusCode);
                // Every gated call must fail the same way: PermissionDenied with this exact detail
                // text.
                Assert.Equal("ライセンスを登録してください", e.Status.Detail);
            }

            // ゲートの内側の本体：応答は渡されたテキストの符号と図の説明（空の画面の本文ではない）
            SharedState.Config.GeneralConfig.ComplementFontInfoIfNull(Control.DefaultFont.Name, Control.DefaultFont.Size);
            // ParseE needs a main window in SharedState and a font in the settings, so both are
            // set up before it is called through reflection, which skips the gate.
            using (var window = new AppContext())
            {
                SharedState.mainWindow = window;
                window.Show();
                var parseE = typeof(EvnelorServiceImpl).GetMethod("ParseE", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var reply = (GALNOTO.EVNELOR.IPC.Model.Generated.Description)parseE.Invoke(new EvnelorServiceImpl(), new object[]
                {
                    "【特許請求の範囲】\n【請求項１】\n本体と軸とを備える装置。\n\n《【発明を実施するための形態】》\n【０００１】\n本体７３は軸７５を備える。\n\n《【図面の簡単な説明】》\n【０００２】\n【図１】本体７３の正面図である。\n",
                });
                // Both reference codes from the detailed description come back (full-width ７３ and
                // ７５), sorted so that the order of Items does not matter.
                Assert.Equal(new[] { "７３", "７５" }, reply.Items.Select(s => s.Code).OrderBy(c => c));
                // Only the one 【図１】 line of the brief description of drawings becomes an
                // explanation, split into its name and its sentence.
                Assert.Equal(("図１", "本体７３の正面図である。"), (reply.Explains.Single().Name, reply.Explains.Single().Description));
            }
        }

        [Fact]
        public void EvnelorService_SetCheckedFileName_IsUngatedAndStoresTheName()
        {
            var client = StartServerAndConnect();
            var pdf = Path.Combine(TempDir(), "spec.pdf");

            // The name is stored even though the licence flag is off and the file does not exist,
            // because this call is outside the gate.
            client.SetCheckedFileName(new SetCheckedFileNameRequest { Filename = pdf });

            Assert.Equal(pdf, SharedState.GetCheckedFilePath());
        }

        // ---- Checked.json (F1 CreateCheckRecord's body) ----

        [Fact]
        public void CheckedRecord_AppendsOneEntryPerCall()
        {
            var pdf = Path.Combine(TempDir(), "spec.pdf");
            File.WriteAllText(pdf, "本文");

            // Two Create calls on the same PDF must write to the same record file, whose name is
            // the PDF path with Checked.json appended directly.
            var path = new CheckedRecord(pdf).Create("CheckRecord", "1.2.3.4");
            new CheckedRecord(pdf).Create("CheckRecord", "1.2.3.4");

            Assert.Equal(pdf + "Checked.json", path);
            var json = File.ReadAllText(path);
            string hash;
            using (var sha = SHA512.Create())
            {
                // SHA-512 of the PDF bytes as 128 lowercase hex characters, matching the form in
                // which the record stores the hash.
                hash = BitConverter.ToString(sha.ComputeHash(File.ReadAllBytes(pdf))).Replace("-", "").ToLower();
            }
            // Splitting on the hash gives one more piece than there are matches, so two entries
            // give 3 - 1 = 2.
            Assert.Equal(2, json.Split(new[] { hash }, StringSplitOptions.None).Length - 1);
            Assert.Contains("\"program_version\": \"1.2.3.4\"", json);
            Assert.Contains("\"pc_name\": \"" + Environment.MachineName + "\"", json);
        }

        [Fact]
        public void CheckedRecord_MissingFile_Throws()
        {
            // Assert.Throws matches the exact type, so the failure must be a plain Exception and
            // not a subclass of it.
            var e = Assert.Throws<Exception>(() => new CheckedRecord(Path.Combine(TempDir(), "none.pdf")).Create("CheckRecord", "1"));
            Assert.StartsWith("チェック済ファイルの生成に失敗しました。", e.Message);
        }

        // ---- editor client RewriteClient (F3) against the editor stand-in ----

        [Fact]
        public void RewriteClient_DrivesTheEditor()
        {
            // the editor client that the program's start puts in SharedState (IPC V2)
            StartServerAndConnect();
            var client = SharedState.syuseiService;
            Assert.IsType<RewriteClient>(client);
            // nobody listening yet: the call fails
            Assert.Equal(StatusCode.Unavailable, Assert.Throws<RpcException>(() => client.GetText()).StatusCode);

            var editor = new RewriteEditor("本体１０と蓋２０。本体１０を開く。");
            using (editor.Serve())
            {
                Assert.Equal("本体１０と蓋２０。本体１０を開く。", client.GetText());

                // The flag asks for underlines. Each "容器本体" is 4 characters long: the first starts
                // at 0, and the second starts at 11, after 容器本体(4) + １０(2) + と(1) + 蓋(1) + ２０(2) +
                // 。(1).
                client.Replace("本体", "容器本体", true);
                Assert.Equal("容器本体１０と蓋２０。容器本体１０を開く。", client.GetText());
                Assert.Equal(new[] { (0, 4), (11, 4) }, editor.Underlines);

                client.Search("蓋");
                // 蓋 sits at 4 + 2 + 1 = 7 in the rewritten text.
                Assert.Equal(7, editor.Cursor);
                client.HitHilight("１０");
                Assert.Equal(2, editor.Highlights.Count);
                // The search starts from the cursor at 7, so it finds the second 容器 at 11.
                // Highlighting 蓋 replaces the two highlights for １０ rather than adding to them.
                client.SearchAndHitHilight("容器", "蓋");
                Assert.Equal(11, editor.Cursor);
                Assert.Equal(new[] { (7, 1) }, editor.Highlights);
                client.ActivateWindow("spec.txt");
                Assert.Equal("spec.txt", editor.ActiveFile);
            }
        }

        // ---- plug-in AddSymbolToClaim (F4): the host's part ----

        [Fact]
        public void Plugin_YieldsEachNameSpanWithItsSymbols()
        {
            PluginExecute plugin = new AddSymbolToClaim();
            var data = new GetClaim.GetClaimData();
            data.PatentDescription.DetailedDescription = "容器は、本体と蓋とを備える。本体に蓋が嵌まる。";
            // The first figure gives 本体 a list of two symbols and 蓋 a raw symbol. Both forms must
            // come out as one comma-joined string.
            data.PatentDescription.FIGExplanation.Add(new GetClaim.FIGExplanationItem
            {
                Component = { new Symbol { Name = "本体", Symbols = new List<string> { "10", "11" } }, new Symbol { Name = "蓋", SymbolRaw = "20" } },
            });
            // the same component in a second figure gives no second span
            data.PatentDescription.FIGExplanation.Add(new GetClaim.FIGExplanationItem
            {
                Component = { new Symbol { Name = "蓋", SymbolRaw = "20" } },
            });

            var spans = plugin.Execute(data).Select(p => (p.Name, p.Symbols, p.Start, p.EndInclusive)).ToList();

            // Indexes count characters in the description: 容器は、 fills 0–3, so 本体 is at 4–5 and 蓋
            // at 7. In 本体に蓋が…, which starts at 14, they are at 14–15 and 17. Ends are inclusive,
            // and spans are grouped by name in component order.
            Assert.Equal(new[]
            {
                ("本体", "10,11", 4, 5), ("本体", "10,11", 14, 15),
                ("蓋", "20", 7, 7), ("蓋", "20", 17, 17),
            }, spans);
        }
    }
}
