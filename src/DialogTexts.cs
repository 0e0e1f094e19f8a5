using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[DebuggerNonUserCode]
internal sealed partial class DialogTexts
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	internal DialogTexts()
	{
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static ResourceManager ResourceManager
	{
		get
		{
			if (resourceMan == null)
			{
				resourceMan = new ResourceManager("DialogTexts", typeof(DialogTexts).Assembly);
			}
			return resourceMan;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static CultureInfo Culture
	{
		get { return resourceCulture; }
		set { resourceCulture = value; }
	}

	/// <summary>qy</summary>
	internal static string qy()
	{
		return ResourceManager.GetString("qy", resourceCulture);
	}
	/// <summary>pq</summary>
	internal static string pq()
	{
		return ResourceManager.GetString("pq", resourceCulture);
	}
	/// <summary>独立</summary>
	internal static string Label_Independent => ResourceManager.GetString("Label_Independent", resourceCulture);
	/// <summary>マルチ</summary>
	internal static string Label_Multiple => ResourceManager.GetString("Label_Multiple", resourceCulture);
	/// <summary>マルチマルチ</summary>
	internal static string Label_MultipleMultiple => ResourceManager.GetString("Label_MultipleMultiple", resourceCulture);
	/// <summary>判定不能</summary>
	internal static string Message_Undecidable => ResourceManager.GetString("Message_Undecidable", resourceCulture);
	/// <summary>他の請求項を引用する記載の形式が正しくありません。</summary>
	internal static string AlertDependClaimFormat => ResourceManager.GetString("AlertDependClaimFormat", resourceCulture);
	/// <summary>(?:特願|特開|特許|出願)?[0-9０-９]{4}[-－‐][0-9０-９]{6}|[0-9０-９]{4}年</summary>
	internal static string ApplicationYear => ResourceManager.GetString("ApplicationYear", resourceCulture);
	/// <summary>他の請求項を引用する記載が一般的な形式ではありません。</summary>
	internal static string AlertDependClaimFormatLite => ResourceManager.GetString("AlertDependClaimFormatLite", resourceCulture);
	/// <summary>従属形式の記載ですが、引用する請求項の番号が見つかりません。</summary>
	internal static string AlertDependClaimNumberDependent => ResourceManager.GetString("AlertDependClaimNumberDependent", resourceCulture);
	/// <summary>引用する請求項の番号が、この請求項の番号より小さくありません。</summary>
	internal static string AlertDependClaimNumberSmall => ResourceManager.GetString("AlertDependClaimNumberSmall", resourceCulture);
	/// <summary>発明の名称が、引用する請求項の名称と異なります。</summary>
	internal static string AlertClaimInventionName => ResourceManager.GetString("AlertClaimInventionName", resourceCulture);
	/// <summary>の記載（柱書）の形式が正しくありません。</summary>
	internal static string AlertHeadingSyntax => ResourceManager.GetString("AlertHeadingSyntax", resourceCulture);
	/// <summary>引用する請求項とカテゴリー（物・方法）が異なります。</summary>
	internal static string AlertDependClaimCategory => ResourceManager.GetString("AlertDependClaimCategory", resourceCulture);
	/// <summary>「前記」が付いていますが、先に記載されていない構成要素です。</summary>
	internal static string ThereIsSaidOnly_CertainTypo => ResourceManager.GetString("ThereIsSaidOnly_CertainTypo", resourceCulture);
	/// <summary>先に記載された構成要素ですが、「前記」が付いていません。</summary>
	internal static string ThereIsSaidOrNot_SaidTypo => ResourceManager.GetString("ThereIsSaidOrNot_SaidTypo", resourceCulture);
	/// <summary>「前記」の付いた記載が、最初の記載より前にあります。</summary>
	internal static string WriteingIsNotCorrect => ResourceManager.GetString("WriteingIsNotCorrect", resourceCulture);
}
