/// <summary>
///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
/// </summary>
// このクラスは StronglyTypedResourceBuilder クラスが ResGen
// または Visual Studio のようなツールを使用して自動生成されました。
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class ResourceStrings2 {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    internal ResourceStrings2() {
    }
    
    /// <summary>
    ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if (resourceMan == null) {
            resourceMan = new global::System.Resources.ResourceManager(StringTable.sv(-2018604473), typeof(ResourceStrings2).Assembly);
        }
        return resourceMan;
    }
    
    /// <summary>
    ///   すべての文字列ルックアップに使用するカルチャを返します。
    /// </summary>
    internal static global::System.Globalization.CultureInfo GetResourceCulture() {
        return resourceCulture;
    }
    
    /// <summary>
    ///   このリソース クラスを使用して、すべての文字列ルックアップに対する現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
    /// </summary>
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo culture) {
        resourceCulture = culture;
    }
    
    internal static string GetText01() {
        return GetResourceManager().GetString(StringTable.sv(-2018604462), resourceCulture);
    }
    
    internal static string GetText02() {
        return GetResourceManager().GetString(StringTable.sv(-2018604504), resourceCulture);
    }
    
    internal static string GetText03() {
        return GetResourceManager().GetString(StringTable.sv(-2018604541), resourceCulture);
    }
    
    internal static string GetText04() {
        return GetResourceManager().GetString(StringTable.sv(-2018604527), resourceCulture);
    }
    
    internal static string GetText05() {
        return GetResourceManager().GetString(StringTable.sv(-2018604310), resourceCulture);
    }
    
    internal static string GetText06() {
        return GetResourceManager().GetString(StringTable.sv(-2018604352), resourceCulture);
    }
    
    internal static string GetText07() {
        return GetResourceManager().GetString(StringTable.sv(-2018604332), resourceCulture);
    }
    
    internal static string GetText08() {
        return GetResourceManager().GetString(StringTable.sv(-2018604374), resourceCulture);
    }
    
    internal static string GetText09() {
        return GetResourceManager().GetString(StringTable.sv(-2018604360), resourceCulture);
    }
    
    internal static string GetText10() {
        return GetResourceManager().GetString(StringTable.sv(-2018604397), resourceCulture);
    }
    
    internal static string GetText11() {
        return GetResourceManager().GetString(StringTable.sv(-2018604697), resourceCulture);
    }
    
    internal static string GetText12() {
        return GetResourceManager().GetString(StringTable.sv(-2018604683), resourceCulture);
    }
    
    internal static string GetText13() {
        return GetResourceManager().GetString(StringTable.sv(-2018604727), resourceCulture);
    }
    
    internal static string GetText14() {
        return GetResourceManager().GetString(StringTable.sv(-2018604765), resourceCulture);
    }
    
    internal static string GetText15() {
        return GetResourceManager().GetString(StringTable.sv(-2018604746), resourceCulture);
    }
}
