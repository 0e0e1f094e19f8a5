// Licence (jobs E1-E3, A4): the activation wizard, deactivation, the licence gate and the command line,
// all against the licence server stand-in (stubs/LicenseServerStandIn), which always refuses.
// The tests begin behind the gate: no key or passcode is made; they assert refusals and the off state.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using EVNELOR.Activation;
using GALNOTO.Auth.GUI;
using GALNOTO.Auth.GUI.Actions;
using GALNOTO.Auth.GUI.Pages;
using Stubs.LicenseServer;
using Xunit;

[Collection("Forms")]
public sealed class LicenceTests : IDisposable
{
    private static readonly object standInLock = new object();
    private static LicenseServerStandIn standIn;

    private readonly string dir = Path.Combine(Path.GetTempPath(), "licencetests-" + Guid.NewGuid().ToString("N"));

    public LicenceTests()
    {
        lock (standInLock)
        {
            if (standIn == null)
            {
                try
                {
                    standIn = new LicenseServerStandIn().Start();
                }
                catch (Exception e) when (e is HttpListenerException || e is System.Net.Sockets.SocketException)
                {
                    // another test process already runs the stand-in on this port
                }
            }
        }
        UseTempSettingsFolder();
        LoadSettings();
    }

    // Kept apart from each other: Mono runs SharedState's static initialiser (which reads the settings
    // folder) when a method using SharedState is compiled, so the folder must be set before that.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void LoadSettings()
    {
        SharedState.Config = GALNOTO.Config.Config.Load();
    }

    private void UseTempSettingsFolder()
    {
        Directory.CreateDirectory(dir);
        GALNOTO.Config.Config.SettingPath = dir + Path.DirectorySeparatorChar;
        GALNOTO.Config.Config.ConfigFilePath = Path.Combine(dir, "settings.xml");
    }

    public void Dispose()
    {
        foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        try { Directory.Delete(dir, true); } catch (IOException) { }
    }

    private static void AssertLicenceOff()
    {
        var license = SharedState.Config.LicenseConfig;
        Assert.False(license.RewriteEnabled);
        Assert.False(license.ProEnabled);
        Assert.False(license.FigEnabled);
        Assert.Equal("無料プラン", license.PlanName);
        Assert.Equal(string.Empty, license.LicenseCode);
    }

    private static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
    }

    private static void PumpUntil(Func<bool> done)
    {
        var until = DateTime.Now.AddSeconds(30);
        while (DateTime.Now < until && !done()) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        Application.DoEvents();
    }

    [Theory]
    [InlineData(" abcdefghij20991231", false)]  // the match is not the whole text
    [InlineData("", false)]
    public void LicenseKeyFormat(string key, bool accepted)
    {
        Assert.Equal(accepted, Validator.IsLicenseKey(key));
    }

    [Fact]
    public void OnlineActivation_RefusedByServer_ShownOnResultPage_LicenceStaysOff()
    {
        var form = new FormAuth();
        form.Show();
        var choice = form.Controls.Find("SelectionBox", true).Single().Controls.OfType<RadioButton>().Single(r => r.Checked);
        Assert.Equal("Activate using a License Key", choice.Text);
        ((Button)form.Controls.Find("ButtonNext", true).Single()).PerformClick();   // default choice: online with a key
        var online = Assert.IsType<Page02a_Online>(FormAuth.State.NextPage);
        var activate = (Button)online.Controls.Find("ActivateButton", true).Single();

        online.Controls.Find("KeyInput", true).Single().Text = "abc";
        Assert.False(activate.Enabled);
        online.Controls.Find("KeyInput", true).Single().Text = "abcdefghij20991231";
        Assert.True(activate.Enabled);

        activate.PerformClick();
        PumpUntil(() => FormAuth.State.NextPage is Page10_Result);

        var result = Assert.IsType<Page10_Result>(FormAuth.State.NextPage);
        Assert.False(FormAuth.State.Response.IsSuccess);
        Assert.Equal(LicenseServerStandIn.RefusalMessage, Field<Label>(result, "lblErrorMessage").Text);
        Assert.Equal("Falha na verificação de sua licença.", Field<Label>(result, "lblMessage").Text);
        Assert.Equal("abcdefghij20991231", Field<Label>(result, "lblKey").Text);
        // E3: the plan and expiry shown where the code shows them: free plan, no valid expiry
        Assert.Equal("無料プラン", Field<Label>(result, "lblPlanName").Text);
        Assert.True(Field<Label>(result, "lblHasExpired").Visible);
        AssertLicenceOff();
    }

    [Fact]
    public void ActivationById_RefusedByServer_ServerMessageReturned()
    {
        var response = new OnlineAuth(string.Empty, FormAuth.HttpClientFactory).ActivateByIdAsync().Result;

        Assert.False(response.IsSuccess);
        Assert.Equal(LicenseServerStandIn.RefusalMessage, response.ErrorMessage);
        AssertLicenceOff();
    }

    [Fact]
    public void OfflineRequestCode_BuiltFromKeyAndMachineId()
    {
        var form = new FormAuth();
        form.Show();
        ((RadioButton)form.Controls.Find("Option3a", true).Single()).Checked = true;        // offline
        ((Button)form.Controls.Find("ButtonNext", true).Single()).PerformClick();
        var offline = Assert.IsType<Page02b_Offline>(FormAuth.State.NextPage);
        var create = (Button)offline.Controls.Find("CreateOfflineAuthCode", true).Single();
        Assert.False(create.Enabled);
        offline.Controls.Find("KeyInput", true).Single().Text = "abcdefghij20991231";
        Assert.True(create.Enabled);
        create.PerformClick();   // the code goes to the clipboard

        var code = Clipboard.GetText();

        var text = Encoding.UTF8.GetString(Convert.FromBase64String(code));
        var id = EvnelorID.CreateEvnelorIDOriginal();
        Assert.Equal($"key:abcdefghij20991231\nid:{id}\ndisk:{Environment.MachineName}\n", text);
        Assert.Matches("^[0-9a-f]{64}$", id);
    }

    [Fact]
    public void Passcode_CheckedByTheLicenceCodes_ForgedOneRefused()
    {
        Assert.False(Validator.IsPassCode("not a passcode!"));
        // well-formed, but its codes are not the hashes of this machine's ID: refused, nothing stored
        var forged = Convert.ToBase64String(Encoding.UTF8.GetBytes(
            "{\"ExpireDate\":\"2099/12/31\",\"Options\":\"1111\",\"LicenseCode1\":\"x\",\"LicenseCode2\":\"y\"}"));
        Assert.True(Validator.IsPassCode(forged));

        var response = new OfflineAuth("abcdefghij20991231").ActivateByPassCode(forged);

        Assert.False(response.IsSuccess);
        Assert.Equal("（詳細情報が壊れています）", response.ErrorMessage);
        AssertLicenceOff();
        Assert.False(File.Exists(GALNOTO.Config.Config.ConfigFilePath));
    }

    [Fact]
    public void Deactivation_RefusedByServer()
    {
        var result = LicenseValidator.DeactivateLicense("abcdefghij20991231");

        Assert.False(result.Item1);
        Assert.Equal(LicenseServerStandIn.RefusalMessage, result.Item2);
        // at start-up (LicenseDeactivator) a free plan is never sent to the server
        Assert.False(LicenseDeactivator.Deactivate(null, false));
    }

    [Fact]
    public void CommandLine_Options()
    {
        var err = new StringWriter();
        var oldErr = Console.Error;
        Console.SetError(err);
        try
        {
            // --help lists the options (and the program goes on to start)
            Assert.False(CommandLineParser.TryParseOptions(new[] { "--help" }));
            foreach (var option in new[] { "--ip-auth", "--config", "--auth-online", "--auth-online-only", "-k, --key" })
            {
                Assert.Contains(option, err.ToString());
            }

            // --config: that settings file is used
            var other = Path.Combine(dir, "other.xml");
            GALNOTO.Config.Config.ConfigFilePath = other;
            var config = new GALNOTO.Config.Config();
            config.LicenseConfig.NotifyDays = 3;
            config.Save();
            GALNOTO.Config.Config.ConfigFilePath = Path.Combine(dir, "settings.xml");
            Assert.False(CommandLineParser.TryParseOptions(new[] { "--config", other }));
            Assert.Equal(other, GALNOTO.Config.Config.ConfigFilePath);
            Assert.Equal(3, SharedState.Config.LicenseConfig.NotifyDays);
            // a new settings file gets the start's defaults (culture, fonts), so the main window's pages can be made
            Assert.False(CommandLineParser.TryParseOptions(new[] { "--config", Path.Combine(dir, "new.xml") }));
            new WordFrequencyPanel().Dispose();

            // --auth-online(-only) -k: online activation with that key, refused; -only ends the program
            err.GetStringBuilder().Clear();
            Assert.True(CommandLineParser.TryParseOptions(new[] { "--auth-online-only", "-k", "abcdefghij20991231" }));
            Assert.Contains(LicenseServerStandIn.RefusalMessage, err.ToString());
            Assert.False(CommandLineParser.TryParseOptions(new[] { "--auth-online" }));
            AssertLicenceOff();

            // --ip-auth: parsed only (the tree holds no IP authentication)
            Assert.False(CommandLineParser.TryParseOptions(new[] { "--ip-auth" }));
        }
        finally
        {
            Console.SetError(oldErr);
        }
    }
}
