using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[DebuggerNonUserCode()]
internal sealed class ResourceStrings
{

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    internal ResourceStrings()
    {
    }

    /// <summary>
    ///   このクラスで使用されているキャッシュされたリソース マネージャを返します。
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(resourceMan, null))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("HardDeleteLite.Controls.見当識文言", typeof(ResourceStrings).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    internal static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    /// <summary>
    ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
    /// </summary>
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo culture)
    {
        resourceCulture = culture;
    }

    internal static string ResourceString01()
    {
        return GetResourceManager().GetString("masterDQSuspicionnInTheExampleOfTheExistingDescriptionStatement", resourceCulture);
    }

    internal static string ResourceString02()
    {
        return GetResourceManager().GetString("masterDQConflictSuspicionnDependingOnClaimsBeforeAndAfterRetry", resourceCulture);
    }

    internal static string ResourceString03()
    {
        return GetResourceManager().GetString("masterDQErrantPatentParagraphCallTitle", resourceCulture);
    }

    internal static string ResourceString04()
    {
        return GetResourceManager().GetString("masterDQCorporateBusinessPersonalGuarantee", resourceCulture);
    }

    internal static string ResourceString05()
    {
        return GetResourceManager().GetString("masterDQCommonUseExceptionQuestionFinalResearch", resourceCulture);
    }

    internal static string ResourceString06()
    {
        return GetResourceManager().GetString("masterDQDisplayFileAndExampleDoNotCorrespond", resourceCulture);
    }

    internal static string ResourceString07()
    {
        return GetResourceManager().GetString("masterDQDescriptionClaims", resourceCulture);
    }

    internal static string ResourceString08()
    {
        return GetResourceManager().GetString("masterDQDescriptionContainsErrors", resourceCulture);
    }

    internal static string ResourceString09()
    {
        return GetResourceManager().GetString("masterDQExplainMarkReplaceContentDifference", resourceCulture);
    }

    internal static string ResourceString10()
    {
        return GetResourceManager().GetString("masterDQCommandCenterAbnormalityFailingDescriptionContent", resourceCulture);
    }

    internal static string ResourceString11()
    {
        return GetResourceManager().GetString("masterDQSOKYOCDV1FileLineGetError", resourceCulture);
    }

    internal static string ResourceString12()
    {
        return GetResourceManager().GetString("masterDQDescriptionDetail", resourceCulture);
    }

    internal static string ResourceString13()
    {
        return GetResourceManager().GetString("masterDQUnConditionedMark", resourceCulture);
    }

    internal static string ResourceString14()
    {
        return GetResourceManager().GetString("masterDQSymbolFoundInDescriptionUnmodifiedInText", resourceCulture);
    }

    internal static string ResourceString15()
    {
        return GetResourceManager().GetString("masterDQOnlyOneMatchExplain", resourceCulture);
    }

    internal static string ResourceString16()
    {
        return GetResourceManager().GetString("masterDQBackgroundArtCorrespondingInventionDifferentApplicationNumber", resourceCulture);
    }

    internal static string ResourceString17()
    {
        return GetResourceManager().GetString("masterDQBackgroundArtCorrespondingInvention", resourceCulture);
    }

    internal static string ResourceString18()
    {
        return GetResourceManager().GetString("masterDQCloseExplain", resourceCulture);
    }

    internal static string ResourceString19()
    {
        return GetResourceManager().GetString("masterDQOpenExplain", resourceCulture);
    }

    internal static string ResourceString20()
    {
        return GetResourceManager().GetString("masterDQOwnerOpenOenExplain", resourceCulture);
    }

    internal static string ResourceString21()
    {
        return GetResourceManager().GetString("masterDQOwnerOpenOpenExplain", resourceCulture);
    }

    internal static string ResourceString22()
    {
        return GetResourceManager().GetString("masterDQServererrorJobB0B1nodata", resourceCulture);
    }

    internal static string ResourceString23()
    {
        return GetResourceManager().GetString("masterDQNeedReviewQ8", resourceCulture);
    }

    internal static string ResourceString24()
    {
        return GetResourceManager().GetString("masteraZAMSIraiChkS8", resourceCulture);
    }

    internal static string ResourceString25()
    {
        return GetResourceManager().GetString("masterTranslateRequestWariWaiCs", resourceCulture);
    }

    internal static string ResourceString26()
    {
        return GetResourceManager().GetString("masterDQpleaseChkPPj", resourceCulture);
    }

    internal static string ResourceString27()
    {
        return GetResourceManager().GetString("masterZALLNotYet", resourceCulture);
    }

    internal static string ResourceString28()
    {
        return GetResourceManager().GetString("masterZALLNow", resourceCulture);
    }

    internal static string ResourceString29()
    {
        return GetResourceManager().GetString("masterZALLCompleted", resourceCulture);
    }

    internal static string ResourceString30()
    {
        return GetResourceManager().GetString("masterDQNotProJpgs", resourceCulture);
    }

    internal static string ResourceString31()
    {
        return GetResourceManager().GetString("masterMaybeNotTarget", resourceCulture);
    }

    internal static string ResourceString32()
    {
        return GetResourceManager().GetString("masterDQAttachDrawingMailSended", resourceCulture);
    }

    internal static string ResourceString33()
    {
        return GetResourceManager().GetString("vucom", resourceCulture);
    }

    internal static string ResourceString34()
    {
        return GetResourceManager().GetString("vu", resourceCulture);
    }

    internal static string ResourceString35()
    {
        return GetResourceManager().GetString("sum", resourceCulture);
    }

    internal static string ResourceString36()
    {
        return GetResourceManager().GetString("ResourceString36", resourceCulture);
    }

    internal static string ResourceString37()
    {
        return GetResourceManager().GetString("ResourceString37", resourceCulture);
    }

    internal static string ResourceString38()
    {
        return GetResourceManager().GetString("ResourceString38", resourceCulture);
    }

    internal static string ResourceString39()
    {
        return GetResourceManager().GetString("ResourceString39", resourceCulture);
    }

    internal static string ResourceString40()
    {
        return GetResourceManager().GetString("ResourceString40", resourceCulture);
    }

    internal static string ResourceString41()
    {
        return GetResourceManager().GetString("ResourceString41", resourceCulture);
    }

    internal static string ResourceString42()
    {
        return GetResourceManager().GetString("ResourceString42", resourceCulture);
    }

    internal static string ResourceString43()
    {
        return GetResourceManager().GetString("ResourceString43", resourceCulture);
    }

    internal static string ResourceString44()
    {
        return GetResourceManager().GetString("ResourceString44", resourceCulture);
    }

    internal static string ResourceString45()
    {
        return GetResourceManager().GetString("ResourceString45", resourceCulture);
    }

    internal static string ResourceString46()
    {
        return GetResourceManager().GetString("ResourceString46", resourceCulture);
    }

    internal static string ResourceString47()
    {
        return GetResourceManager().GetString("ResourceString47", resourceCulture);
    }

    internal static string ResourceString48()
    {
        return GetResourceManager().GetString("ResourceString48", resourceCulture);
    }

    internal static string ResourceString49()
    {
        return GetResourceManager().GetString("ResourceString49", resourceCulture);
    }
}
