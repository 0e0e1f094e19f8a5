using System;
using System.IO;
using System.Linq;
using EVNELOR.Data;
using Xunit;

namespace EVNELOR.Tests
{
    public class EngineDataProbe
    {
        static string Data(string n) => File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(EngineDataProbe).Assembly.Location), "data", n));
        static System.Text.StringBuilder sb = new System.Text.StringBuilder();
        static void W(string s) { sb.AppendLine(s); File.WriteAllText("/tmp/data/probe.txt", sb.ToString()); }

        [Fact]
        public void ProbeJa()
        {
            var d = new Description(Data("ja_spec.txt"), "", "", "");
            W($"lang={d.Language} en={d.IsEnglish} nonpara={d.IsNonParagraphNumber} pc={d.ParagraphCount} claims={d.ContainsClaims} means={d.ContainsMeans}");
            for (int i = 0; i < d.ParagraphCount; i++) W($"P{i}: [{d.GetParagraph(i).Replace("\n", "⏎")}]");
            W($"req={d.RequestForm.書類名}/{d.RequestForm.整理番号}");
            W($"abstract=[{d.Abstract}] name=[{d.Name}]");
            W($"bg {d.BeginBackground}-{d.EndBackground} emb {d.BeginEmbodiment}-{d.EndEmbodiment} means {d.GetParagraphNumberOfMeans()} fig {d.GetParagraphNumberOfFigExplanation()}");
            W("Means: " + string.Join(",", d.Means.Select(p => p.Number)) + " Emb: " + string.Join(",", d.Embodiment.Select(p => p.Number)));
            W($"allclaims=[{d.ClaimStruct.AllClaims}]");
            foreach (var c in d.ClaimStruct.Claims)
                W($"C{c.ClaimNumber}: dep={string.Join(",", c.DependClaimNumbers)} type={c._DependType} name=[{c.Name}] text=[{c.Text}] seq={(c.ClaimSequences == null ? "null" : string.Join("|", c.ClaimSequences))} alerts={string.Join("/", c.AlertInfos.Select(a => a.Message))} elems={string.Join("/", c.ClaimElements)}");
        }

        [Fact]
        public void ProbeEn()
        {
            var d = new Description(Data("en_spec.txt"), "", "", "");
            var e = d.DescriptionEn;
            W($"lang={d.Language} en={d.IsEnglish} pc={e.ParagraphCount} nonpara={e.IsNonParagraphNumber} claims={e.ContainsClaims}");
            for (int i = 0; i < e.ParagraphCount; i++) W($"P{i}: [{e.GetParagraph(i).Replace("\n", "⏎")}]");
            W($"titles [{e.ClaimsTitle}] [{e.AbstractTitle}] [{e.DescriptionTitle}]");
            W($"claims=[{e.Claims}]");
            W($"abstract=[{e.Abstract}]");
            W($"desc=[{e.Description}]");
            foreach (var c in e.ClaimCollection)
                W($"C{c.ClaimNumber}: dep={string.Join(",", c.DependClaimNumbers)} type={c._DependType} err={c.ContainsDependentNumbersError} seq={(c.ClaimSequences == null ? "null" : string.Join("|", c.ClaimSequences))} text=[{c.Text}] elems={string.Join("/", c.ClaimElements)}");
        }
    }
}
