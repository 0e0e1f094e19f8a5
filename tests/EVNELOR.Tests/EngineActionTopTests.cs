using System;
using System.Linq;
using EVNELOR.Action;
using EVNELOR.Data;
using Xunit;
using Xunit.Abstractions;

namespace EVNELOR.Tests
{
    public class EngineActionTopTests
    {
        readonly ITestOutputHelper o;
        public EngineActionTopTests(ITestOutputHelper o) { this.o = o; }

        const string En =
"1-Epsilon: Claims\n1. A device comprising a rotor and a shaft.\n2. The device of claim 1, wherein said rotor has a blade.\n3. The device of claim 1 or 2, wherein said shaft is hollow.\n4. The device of claim 3, wherein said blade is curved.\n2-Theta: Abstract\nA device with a rotor.\n3-Gamma: Description\n[0001] The device 1 has a rotor 10 and a shaft 12.\n[0002] The rotor 10 turns the shaft 12.\n";

        [Fact]
        public void Explore()
        {
            var d = new Description(System.IO.File.ReadAllText("data/en_spec.txt"), "", "", "");
            o.WriteLine("IsEnglish " + d.IsEnglish);
            var en = d.DescriptionEn;
            o.WriteLine("claims? " + en.ContainsClaims + " count " + en.ClaimCollection.Count());
            foreach (var c in en.ClaimCollection) o.WriteLine(c.ClaimNumber + " " + c._DependType + " [" + string.Join(",", c.DependClaimNumbers) + "] el=" + string.Join("|", c.ClaimElements));
            foreach (var r in new CheckDependencyEn(en).Execute()) o.WriteLine(string.Join(" / ", r.item2).Replace("\r\n", "\\n"));
            foreach (var s in new CheckSupportEn().Execute(en)) o.WriteLine("sup " + s.Element + " " + s.ContainsInEmbodiments + " " + s.Result);
            o.WriteLine("desc=" + en.Description.Replace("\n", "\\n"));
            o.WriteLine("paras=" + en.ParagraphCount); Assert.True(false);
        }
    }
}
