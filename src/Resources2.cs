/*
 * Gives typed access to 19 bitmap resources embedded in this assembly. Every getter goes through
 * one lazily created ResourceManager, whose base name and resource keys all come from StringTable.
 * Each getter also passes the shared culture override to GetObject, so setting Culture changes
 * every lookup made after it.
 */
using System.Resources;

[global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCode]
internal sealed class Resources2
{
	/// <summary>
	/// Created on the first ResourceManager() call and returned unchanged after that; nothing in
	/// the class resets it.
	/// </summary>
	private static ResourceManager resourceMan;

	/// <summary>
	/// Stays null until Culture(value) is called; with a null culture, GetObject looks resources up
	/// for the current thread's UI culture.
	/// </summary>
	private static global::System.Globalization.CultureInfo resourceCulture;

	/// <summary>
	/// Every member is static, so an instance carries no state.
	/// </summary>
	internal Resources2()
	{
	}

	internal static ResourceManager ResourceManager()
	{
		if (resourceMan == null)
		{
			// Binding to typeof(Resources2).Assembly makes lookups read resources embedded in the
			// assembly that holds this class, under the base name StringTable returns.
			resourceMan = new ResourceManager(StringTable.Get(-2018604015), typeof(Resources2).Assembly);
		}
		return resourceMan;
	}

	internal static global::System.Globalization.CultureInfo Culture()
	{
		return resourceCulture;
	}

	/// <summary>
	/// Affects all getter calls made afterwards; passing null returns lookups to the current UI
	/// culture.
	/// </summary>
	internal static void Culture(global::System.Globalization.CultureInfo culture)
	{
		resourceCulture = culture;
	}

	/// <summary>
	/// Each IconImage getter follows this shape with its own key. GetObject returns null when no
	/// resource has that name, and the cast passes null through; a resource of another type makes
	/// the cast throw InvalidCastException.
	/// </summary>
	internal static System.Drawing.Bitmap IconImage01()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604004), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage02()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018603788), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage03()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018603823), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage04()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018603862), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage05()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018603842), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage06()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018603888), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage07()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604182), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage08()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604168), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage09()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604205), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage10()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604246), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage11()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604232), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage12()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604272), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage13()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604045), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage14()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604093), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage15()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604078), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage16()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604124), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage17()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604097), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage18()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604139), resourceCulture);
	}

	internal static System.Drawing.Bitmap IconImage19()
	{
		return (System.Drawing.Bitmap)ResourceManager().GetObject(StringTable.Get(-2018604440), resourceCulture);
	}
}
