using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[DebuggerNonUserCode]
internal sealed partial class ErrorMessages
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	internal ErrorMessages()
	{
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static ResourceManager ResourceManager
	{
		get
		{
			if (resourceMan == null)
			{
				resourceMan = new ResourceManager("ErrorMessages", typeof(ErrorMessages).Assembly);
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

	/// <summary>【[0-9０-９]{4}</summary>
	internal static string regex_paranumber => ResourceManager.GetString("regex_paranumber", resourceCulture);
	/// <summary>[【】\[\]［］〔〕]</summary>
	internal static string regex_CloseParenthesisNumber => ResourceManager.GetString("regex_CloseParenthesisNumber", resourceCulture);
	/// <summary>【請求項[0-9０-９]+】</summary>
	internal static string regex_claimHeader => ResourceManager.GetString("regex_claimHeader", resourceCulture);
	/// <summary>段落</summary>
	internal static string TypeString_CheckNumber_ParagraphNumber => ResourceManager.GetString("TypeString_CheckNumber_ParagraphNumber", resourceCulture);
	/// <summary>(?&lt;=【)請求項[0-9０-９]+(?=】)</summary>
	internal static string regex_claim => ResourceManager.GetString("regex_claim", resourceCulture);
	/// <summary>請求項</summary>
	internal static string TypeString_CheckNumber_ClaimHeader => ResourceManager.GetString("TypeString_CheckNumber_ClaimHeader", resourceCulture);
	/// <summary>(?&lt;=【)</summary>
	internal static string regex_header => ResourceManager.GetString("regex_header", resourceCulture);
	/// <summary>[0-9０-９]+(?=】)</summary>
	internal static string regex_numbers => ResourceManager.GetString("regex_numbers", resourceCulture);
	/// <summary>図</summary>
	internal static string regex_drawing => ResourceManager.GetString("regex_drawing", resourceCulture);
	/// <summary>化</summary>
	internal static string regex_figure => ResourceManager.GetString("regex_figure", resourceCulture);
	/// <summary>表</summary>
	internal static string regex_table => ResourceManager.GetString("regex_table", resourceCulture);
	/// <summary>(?&lt;![A-Za-z0-9])</summary>
	internal static string regex_Isolation => ResourceManager.GetString("regex_Isolation", resourceCulture);
	/// <summary>(?![A-Za-z0-9])</summary>
	internal static string regex_EndIsolation => ResourceManager.GetString("regex_EndIsolation", resourceCulture);
	/// <summary>～\r\n</summary>
	internal static string TypeString_Wave_Connect => ResourceManager.GetString("TypeString_Wave_Connect", resourceCulture);
	/// <summary>  \r\n</summary>
	internal static string TypeString_EmptyLine => ResourceManager.GetString("TypeString_EmptyLine", resourceCulture);
	/// <summary>【書類名】明細書</summary>
	internal static string label_descripionStart => ResourceManager.GetString("label_descripionStart", resourceCulture);
	/// <summary>【書類名】特許請求の範囲</summary>
	internal static string label_claimStart => ResourceManager.GetString("label_claimStart", resourceCulture);
	/// <summary>【書類名】要約書</summary>
	internal static string label_abstractStart => ResourceManager.GetString("label_abstractStart", resourceCulture);
	/// <summary>【書類名】</summary>
	internal static string header_Tag_Description => ResourceManager.GetString("header_Tag_Description", resourceCulture);
	/// <summary>【[^】]*】</summary>
	internal static string regex_EvnelorReserved => ResourceManager.GetString("regex_EvnelorReserved", resourceCulture);
	/// <summary>\S*[＝=]\S*</summary>
	internal static string TypeString_RegexTypeEquals => ResourceManager.GetString("TypeString_RegexTypeEquals", resourceCulture);
	/// <summary>\S*[＜＞&lt;&gt;≦≧]\S*</summary>
	internal static string TypeString_RegexTypeGreaterLess => ResourceManager.GetString("TypeString_RegexTypeGreaterLess", resourceCulture);
	/// <summary>[一-龠々〆ヵヶァ-ヴーA-Za-zＡ-Ｚａ-ｚ]+(?:</summary>
	internal static string regex_ParWithPeriod => ResourceManager.GetString("regex_ParWithPeriod", resourceCulture);
	/// <summary>)?</summary>
	internal static string regex_EndParWithPeriod => ResourceManager.GetString("regex_EndParWithPeriod", resourceCulture);
	/// <summary>■</summary>
	internal static string symbol_blacklette => ResourceManager.GetString("symbol_blacklette", resourceCulture);
	/// <summary>→</summary>
	internal static string symbol_Webarrow => ResourceManager.GetString("symbol_Webarrow", resourceCulture);
	/// <summary>●</summary>
	internal static string symbol_blackLargeCircle => ResourceManager.GetString("symbol_blackLargeCircle", resourceCulture);
	/// <summary>▲</summary>
	internal static string symbol_blackTriangle => ResourceManager.GetString("symbol_blackTriangle", resourceCulture);
	/// <summary>◆</summary>
	internal static string symbol_other => ResourceManager.GetString("symbol_other", resourceCulture);
	/// <summary>＝</summary>
	internal static string TypeString_RegexCompareWith => ResourceManager.GetString("TypeString_RegexCompareWith", resourceCulture);
	/// <summary>）</summary>
	internal static string TypeString_ParenthesisClosed => ResourceManager.GetString("TypeString_ParenthesisClosed", resourceCulture);
	/// <summary>【</summary>
	internal static string StringKeyword_ParStart => ResourceManager.GetString("StringKeyword_ParStart", resourceCulture);
	/// <summary>】</summary>
	internal static string StringKeyword_ParEnd => ResourceManager.GetString("StringKeyword_ParEnd", resourceCulture);
	/// <summary>[＊*※]|^[</summary>
	internal static string regex_RemoveSymbolandEvnelorReserved => ResourceManager.GetString("regex_RemoveSymbolandEvnelorReserved", resourceCulture);
	/// <summary>〇一二三四五六七八九十]+</summary>
	internal static string stirng_Kanji => ResourceManager.GetString("stirng_Kanji", resourceCulture);
	/// <summary>[0-9０-９]+</summary>
	internal static string stirng_Number => ResourceManager.GetString("stirng_Number", resourceCulture);
	/// <summary>"</summary>
	internal static string regex_DoubleQuote => ResourceManager.GetString("regex_DoubleQuote", resourceCulture);
	/// <summary>[^\"]*</summary>
	internal static string regex_IncludeWithInDoubleQuote => ResourceManager.GetString("regex_IncludeWithInDoubleQuote", resourceCulture);
}
