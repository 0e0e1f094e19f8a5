// Stand-in for the obfuscator's string tables (StringTable, StringDecoder, StringLookup,
// StringResolver). The original tables are not decoded here: every id is answered with a
// marker made from the id itself, so code that reads a hidden string runs with the marker.

/// <summary>隠し文字列表の代わり: id から作った目印を返す</summary>
public static class HiddenText
{
    public static string Marker(int id) => "<s" + id + ">";
}

public static class StringTable
{
    public static string DefaultText => HiddenText.Marker(0);
    public static string Get(int id) => HiddenText.Marker(id);
    public static string GetString(int id) => HiddenText.Marker(id);
    public static string sv(int id) => HiddenText.Marker(id);
    public static string bl(int id) => HiddenText.Marker(id);
    public static string jl(int id) => HiddenText.Marker(id);
}

public static class StringDecoder
{
    public static string my(int id) => HiddenText.Marker(id);
}

public static class StringLookup
{
    public static string my(int id) => HiddenText.Marker(id);
}

public static class StringResolver
{
    public static string aau(int id) => HiddenText.Marker(id);
}
