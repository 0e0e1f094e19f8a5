using System;
using System.IO;
using System.Linq;
using EVNELOR.Action;
using EVNELOR.Data;
using GALNOTO.EVNELOR.Model;
using GALNOTO.EVNELOR.Model.Engine;
using GALNOTO.EVNELOR.Plugin;

namespace PluginHost
{
    /// <summary>
    /// ホストの役: 明細書を読み、プラグイン AddSymbolToClaim に渡して、名称ごとの符号と範囲を表示する
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: PluginHost.exe SPEC.txt");
                return 2;
            }

            // The engine's own parse of the Japanese text, and its symbol gathering as CheckRunner runs it
            var description = new Description(File.ReadAllText(args[0]), true);
            var part = new GALNOTO.Config.SubConfig.PartNumber();
            var symbols = new PickupSymbols(description, part.SymbolNameFilePath, part.NotSymbolNameFilePath, part.EnableCheckAllRange, part.IgnoreSequenceNumber).Execute();

            var data = new GetClaim.GetClaimData();
            data.PatentDescription.DetailedDescription = string.Concat(description.Embodiment.Select(p => p.Text));
            var item = new GetClaim.FIGExplanationItem();
            item.Component.AddRange(symbols.SNList.Select(s => new Symbol { Name = s.Name, Symbols = s.Symbols, SymbolRaw = s.SymbolRaw }));
            data.PatentDescription.FIGExplanation.Add(item);

            PluginExecute plugin = new AddSymbolToClaim();
            // One line per component name: its symbols, then each span (start-end, end inclusive) in the detailed description
            foreach (var name in plugin.Execute(data).GroupBy(p => p.Name))
            {
                Console.WriteLine($"{name.Key}\t{name.First().Symbols}\t{string.Join(" ", name.Select(p => $"{p.Start}-{p.EndInclusive}"))}");
            }
            return 0;
        }
    }
}
