using CommandLine;

public static class CommandLineParser
{
    public static bool TryParseOptions(string[] args)
    {
        bool Succeeded = false;

        // Succeeds only when parsing works and tko is exactly "VC3422"; parse errors leave false.
        Parser.Default.ParseArguments<CommandLineOptions>(args).WithParsed(o =>
         {
             switch (o.tko)
             {
                 case "VC3422":
                     Succeeded = true;
                     break;
             }
         });

        return Succeeded;
    }
}
