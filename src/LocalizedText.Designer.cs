using System.CodeDom.Compiler;
using System.Resources;
using System.Globalization;
using System.Diagnostics;

/// <summary>
/// リソースを検索するための、厳密に型指定された STRING テーブルなど
/// </summary>
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[DebuggerNonUserCode]
internal sealed class LocalizedText
{
  /// <summary>
  /// The cached ResourceManager instance.
  /// </summary>
  private static ResourceManager resourceMan;

  /// <summary>
  /// The culture.
  /// </summary>
  private static CultureInfo resourceCulture;

  /// <summary>
  /// Initializes a new instance of the LocalizedText class.
  /// </summary>
  internal LocalizedText()
  {
  }

  /// <summary>
  /// Returns the cached ResourceManager instance used by this class.
  /// </summary>
  internal static ResourceManager GetResourceManager()
  {
    if (resourceMan == null)
    {
      resourceMan = new ResourceManager("EVNELOR.Permission.Properties.Resources", typeof(LocalizedText).Assembly);
    }
    return resourceMan;
  }

  /// <summary>
  /// Returns the culture used for resource lookups.
  /// </summary>
  internal static CultureInfo GetResourceCulture()
  {
    return resourceCulture;
  }

  /// <summary>
  /// Sets the culture used for resource lookups.
  /// </summary>
  internal static void SetResourceCulture(CultureInfo culture)
  {
    resourceCulture = culture;
  }

  internal static string LocalizedString001()
  {
    return GetResourceManager().GetString("LocalizedString001", resourceCulture);
  }

  internal static string LocalizedString002()
  {
    return GetResourceManager().GetString("LocalizedString002", resourceCulture);
  }

  internal static string LocalizedString003()
  {
    return GetResourceManager().GetString("LocalizedString003", resourceCulture);
  }

  internal static string LocalizedString004()
  {
    return GetResourceManager().GetString("LocalizedString004", resourceCulture);
  }

  internal static string LocalizedString005()
  {
    return GetResourceManager().GetString("LocalizedString005", resourceCulture);
  }

  internal static string LocalizedString006()
  {
    return GetResourceManager().GetString("LocalizedString006", resourceCulture);
  }

  internal static string LocalizedString007()
  {
    return GetResourceManager().GetString("LocalizedString007", resourceCulture);
  }

  internal static string LocalizedString008()
  {
    return GetResourceManager().GetString("LocalizedString008", resourceCulture);
  }

  internal static string LocalizedString009()
  {
    return GetResourceManager().GetString("LocalizedString009", resourceCulture);
  }

  internal static string LocalizedString010()
  {
    return GetResourceManager().GetString("LocalizedString010", resourceCulture);
  }

  internal static string LocalizedString011()
  {
    return GetResourceManager().GetString("LocalizedString011", resourceCulture);
  }

  internal static string LocalizedString012()
  {
    return GetResourceManager().GetString("LocalizedString012", resourceCulture);
  }

  internal static string LocalizedString013()
  {
    return GetResourceManager().GetString("LocalizedString013", resourceCulture);
  }

  internal static string LocalizedString014()
  {
    return GetResourceManager().GetString("LocalizedString014", resourceCulture);
  }

  internal static string LocalizedString015()
  {
    return GetResourceManager().GetString("LocalizedString015", resourceCulture);
  }

  internal static string LocalizedString016()
  {
    return GetResourceManager().GetString("LocalizedString016", resourceCulture);
  }

  internal static string LocalizedString017()
  {
    return GetResourceManager().GetString("LocalizedString017", resourceCulture);
  }

  internal static string LocalizedString018()
  {
    return GetResourceManager().GetString("LocalizedString018", resourceCulture);
  }

  internal static string LocalizedString019()
  {
    return GetResourceManager().GetString("LocalizedString019", resourceCulture);
  }

  internal static string LocalizedString020()
  {
    return GetResourceManager().GetString("LocalizedString020", resourceCulture);
  }

  internal static string LocalizedString021()
  {
    return GetResourceManager().GetString("LocalizedString021", resourceCulture);
  }

  internal static string LocalizedString022()
  {
    return GetResourceManager().GetString("LocalizedString022", resourceCulture);
  }

  internal static string LocalizedString023()
  {
    return GetResourceManager().GetString("LocalizedString023", resourceCulture);
  }

  internal static string LocalizedString024()
  {
    return GetResourceManager().GetString("LocalizedString024", resourceCulture);
  }

  internal static string LocalizedString025()
  {
    return GetResourceManager().GetString("LocalizedString025", resourceCulture);
  }

  internal static string LocalizedString026()
  {
    return GetResourceManager().GetString("LocalizedString026", resourceCulture);
  }

  internal static string LocalizedString027()
  {
    return GetResourceManager().GetString("LocalizedString027", resourceCulture);
  }

  internal static string LocalizedString028()
  {
    return GetResourceManager().GetString("LocalizedString028", resourceCulture);
  }

  internal static string LocalizedString029()
  {
    return GetResourceManager().GetString("LocalizedString029", resourceCulture);
  }

  internal static string LocalizedString030()
  {
    return GetResourceManager().GetString("LocalizedString030", resourceCulture);
  }

  internal static string LocalizedString031()
  {
    return GetResourceManager().GetString("LocalizedString031", resourceCulture);
  }

  internal static string LocalizedString032()
  {
    return GetResourceManager().GetString("LocalizedString032", resourceCulture);
  }

  internal static string LocalizedString033()
  {
    return GetResourceManager().GetString("LocalizedString033", resourceCulture);
  }

  internal static string LocalizedString034()
  {
    return GetResourceManager().GetString("LocalizedString034", resourceCulture);
  }

  internal static string LocalizedString035()
  {
    return GetResourceManager().GetString("LocalizedString035", resourceCulture);
  }

  internal static string LocalizedString036()
  {
    return GetResourceManager().GetString("LocalizedString036", resourceCulture);
  }

  internal static string LocalizedString037()
  {
    return GetResourceManager().GetString("LocalizedString037", resourceCulture);
  }

  internal static string LocalizedString038()
  {
    return GetResourceManager().GetString("LocalizedString038", resourceCulture);
  }

  internal static string LocalizedString039()
  {
    return GetResourceManager().GetString("LocalizedString039", resourceCulture);
  }

  internal static string LocalizedString040()
  {
    return GetResourceManager().GetString("LocalizedString040", resourceCulture);
  }

  internal static string LocalizedString041()
  {
    return GetResourceManager().GetString("LocalizedString041", resourceCulture);
  }

  internal static string LocalizedString042()
  {
    return GetResourceManager().GetString("LocalizedString042", resourceCulture);
  }

  internal static string LocalizedString043()
  {
    return GetResourceManager().GetString("LocalizedString043", resourceCulture);
  }

  internal static string LocalizedString044()
  {
    return GetResourceManager().GetString("LocalizedString044", resourceCulture);
  }

  internal static string LocalizedString045()
  {
    return GetResourceManager().GetString("LocalizedString045", resourceCulture);
  }

  internal static string LocalizedString046()
  {
    return GetResourceManager().GetString("LocalizedString046", resourceCulture);
  }

  internal static string LocalizedString047()
  {
    return GetResourceManager().GetString("LocalizedString047", resourceCulture);
  }

  internal static string LocalizedString048()
  {
    return GetResourceManager().GetString("LocalizedString048", resourceCulture);
  }

  internal static string LocalizedString049()
  {
    return GetResourceManager().GetString("LocalizedString049", resourceCulture);
  }

  internal static string LocalizedString050()
  {
    return GetResourceManager().GetString("LocalizedString050", resourceCulture);
  }

  internal static string LocalizedString051()
  {
    return GetResourceManager().GetString("LocalizedString051", resourceCulture);
  }

  internal static string LocalizedString052()
  {
    return GetResourceManager().GetString("LocalizedString052", resourceCulture);
  }

  internal static string LocalizedString053()
  {
    return GetResourceManager().GetString("LocalizedString053", resourceCulture);
  }

  internal static string LocalizedString054()
  {
    return GetResourceManager().GetString("LocalizedString054", resourceCulture);
  }

  internal static string LocalizedString055()
  {
    return GetResourceManager().GetString("LocalizedString055", resourceCulture);
  }

  internal static string LocalizedString056()
  {
    return GetResourceManager().GetString("LocalizedString056", resourceCulture);
  }

  internal static string LocalizedString057()
  {
    return GetResourceManager().GetString("LocalizedString057", resourceCulture);
  }

  internal static string LocalizedString058()
  {
    return GetResourceManager().GetString("LocalizedString058", resourceCulture);
  }

  internal static string LocalizedString059()
  {
    return GetResourceManager().GetString("LocalizedString059", resourceCulture);
  }

  internal static string LocalizedString060()
  {
    return GetResourceManager().GetString("LocalizedString060", resourceCulture);
  }

  internal static string LocalizedString061()
  {
    return GetResourceManager().GetString("LocalizedString061", resourceCulture);
  }

  internal static string LocalizedString062()
  {
    return GetResourceManager().GetString("LocalizedString062", resourceCulture);
  }

  internal static string LocalizedString063()
  {
    return GetResourceManager().GetString("LocalizedString063", resourceCulture);
  }

  internal static string LocalizedString064()
  {
    return GetResourceManager().GetString("LocalizedString064", resourceCulture);
  }

  internal static string LocalizedString065()
  {
    return GetResourceManager().GetString("LocalizedString065", resourceCulture);
  }

  internal static string LocalizedString066()
  {
    return GetResourceManager().GetString("LocalizedString066", resourceCulture);
  }

  internal static string LocalizedString067()
  {
    return GetResourceManager().GetString("LocalizedString067", resourceCulture);
  }

  internal static string LocalizedString068()
  {
    return GetResourceManager().GetString("LocalizedString068", resourceCulture);
  }

  internal static string LocalizedString069()
  {
    return GetResourceManager().GetString("LocalizedString069", resourceCulture);
  }

  internal static string LocalizedString070()
  {
    return GetResourceManager().GetString("LocalizedString070", resourceCulture);
  }

  internal static string LocalizedString071()
  {
    return GetResourceManager().GetString("LocalizedString071", resourceCulture);
  }

  internal static string LocalizedString072()
  {
    return GetResourceManager().GetString("LocalizedString072", resourceCulture);
  }

  internal static string LocalizedString073()
  {
    return GetResourceManager().GetString("LocalizedString073", resourceCulture);
  }

  internal static string LocalizedString074()
  {
    return GetResourceManager().GetString("LocalizedString074", resourceCulture);
  }

  internal static string LocalizedString075()
  {
    return GetResourceManager().GetString("LocalizedString075", resourceCulture);
  }

  internal static string LocalizedString076()
  {
    return GetResourceManager().GetString("LocalizedString076", resourceCulture);
  }

  internal static string LocalizedString077()
  {
    return GetResourceManager().GetString("LocalizedString077", resourceCulture);
  }

  internal static string LocalizedString078()
  {
    return GetResourceManager().GetString("LocalizedString078", resourceCulture);
  }

  internal static string LocalizedString079()
  {
    return GetResourceManager().GetString("LocalizedString079", resourceCulture);
  }

  /// <summary>
  /// Looks up a string by its resource key.
  /// </summary>
  internal static string GetString(string key)
  {
    return GetResourceManager().GetString(key, resourceCulture);
  }
}

