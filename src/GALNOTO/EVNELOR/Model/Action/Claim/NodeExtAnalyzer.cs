/*
 * Static passes over a sequence of NodeExt tokens, each taking the sequence and returning a list.
 * Some passes set flags on the given node objects in place (Is数値, Is一般名詞). Some move matched text
 * out of Surface into a side field (Surface先頭, Surface末尾, 前記の記載). One filters nodes out, and the
 * Compact methods merge neighbouring nodes into newly created ones. NodeExt is a reference type,
 * so flag and Surface edits also show through the caller's original objects. Order matters:
 * Check一般名詞 skips surfaces flagged Is数値, so Check数値 must run first, and Confirm前記 runs ChangeTo前記
 * before stripping markers.
 */
namespace GALNOTO.EVNELOR.Model.Action.Claim
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    using global::EVNELOR.Action.Claim;

    public static class NodeExtAnalyzer
    {
        /// <summary>
        /// The regex is tested anywhere inside Surface, not against the whole surface; a hit sets
        /// Is数値 to true, it is never cleared, and the nodes come back in input order.
        /// </summary>
        public static List<NodeExt> Check数値(IEnumerable<NodeExt> list)
        {
            var nodeArray = list.ToArray();
            Regex regex = new Regex(@"(\d＋|〜|または|及び|並びに|および|又は|若しくは)");

            for (int i = 0; i < nodeArray.Length; i++)
            {
                if (regex.IsMatch(nodeArray[i].Surface))
                    nodeArray[i].Is数値 = true;
            }

            return nodeArray.ToList();
        }

        /// <summary>
        /// Marks nodes in two passes: first by how often a surface repeats, then by fixed
        /// substrings.
        /// </summary>
        public static List<NodeExt> Check一般名詞(IEnumerable<NodeExt> list)
        {
            var nodeArray = list.ToArray();
            for (int i = 0; i < nodeArray.Length; i++)
            {
                var same = list.Where(p => p.Surface == nodeArray[i].Surface);
                // Needs three or more nodes with an identical surface; a word that appears exactly
                // twice is not marked by this pass.
                if (same.Count() > 2)
                {
                    // If any one occurrence already has Is数値, none of the occurrences is marked.
                    if (!same.Any(p => p.Is数値))
                    {
                        for(int j = 0; j < nodeArray.Length; j++)
                        {
                            if (nodeArray[j].Surface == nodeArray[i].Surface)
                                nodeArray[j].Is一般名詞 = true;
                        }
                    }
                }
            }
            // These are substring matches, so any surface containing one of the words is marked;
            // 第\d needs a digit directly after 第.
            var regs = new string[] { "(ベース|レイヤ|層|リアルタイム|メモリ|第\\d|場所|層|各)" }.Select(p => new Regex(p));
            for (int i = 0; i < nodeArray.Length; i++)
            {
                if (regs.Any(p => p.IsMatch(nodeArray[i].Surface)))
                    nodeArray[i].Is一般名詞 = true;
            }
            return nodeArray.ToList();
        }

        /// <summary>
        /// Returns a new list with the same node objects in order, minus the dropped ones.
        /// </summary>
        public static List<NodeExt> DeleteGomi(IEnumerable<NodeExt> list)
        {
            var nodeArray = list.ToArray();
            var result = new List<NodeExt>();
            // These words drop a node only when they are its entire Surface, so "年" alone is
            // removed but "年度" stays.
            var sames = new string[] { "年", "月", "者", "日", "所定", "状態" };
            // These match anywhere in Surface; "第." drops any surface containing 第 followed by any
            // character.
            var regs = new[] { "特に", "どのような", "以下", "第.", "そして" }.Select(p=>new Regex(p));
            for (int j = 0; j < nodeArray.Length; j++)
            {
                if (!sames.Any(p => p == nodeArray[j].Surface))
                {
                    if (!regs.Any(p => p.IsMatch(nodeArray[j].Surface)))
                    {
                        result.Add(nodeArray[j]);
                    }
                }
            }
            return result;
        }

        public static List<NodeExt> Marking(IEnumerable<NodeExt> list)
        {
            // 一般名詞・サ変接続・固有名詞などの名詞を含む塊（動詞だけの塊は除く）を要素の候補として印を付ける
            return list.Select(p => { if (p.品詞 == "名詞" && Regex.IsMatch(p.種別 ?? "", "一般|サ変接続|固有名詞|形容動詞語幹")) p.Is一般名詞 = true; return p; }).ToList();
        }

        /// <summary>
        /// The pattern needs "(" and ")" followed by "/", and the greedy .* spans from the first
        /// "(" to the last ")/". For "(A)/B", Surface先頭 becomes "(A)/" and Surface becomes "B";
        /// Replace removes every copy of that text.
        /// </summary>
        public static List<NodeExt> Confirm先頭(IEnumerable<NodeExt> list)
        {
            var nodeArray = list.ToArray();
            var regs = new string[] { @"\({1}.*\){1}/" }.Select(p => new Regex(p));
            for (int i = 0; i < nodeArray.Length; i++)
            {
                var target = regs.FirstOrDefault(p => p.IsMatch(nodeArray[i].Surface));
                if (target != null)
                {
                    var value = target.Match(nodeArray[i].Surface).Value;
                    nodeArray[i].Surface先頭 = value;
                    nodeArray[i].Surface = nodeArray[i].Surface.Replace(value, string.Empty);
                }
            }
            return nodeArray.ToList();
        }

        /// <summary>
        /// Keys are tried in array order and the first hit wins, which is why each key starting
        /// with "に" is listed before its shorter form. Surface末尾 receives the key pattern itself,
        /// not the text it matched.
        /// </summary>
        public static List<NodeExt> Confirm末尾(IEnumerable<NodeExt> list)
        {
            var nodeArray = list.ToArray();
            var maps = new[]{
                (@"に記録_媒体.*ステップ", @"に関し、"),
                (@"記録_媒体.*ステップ", @"に関し、"),
                (@"に情報.*請求", @"に関し、"),
                (@"情報.*請求", @"に関し、"),
                (@"決定する単位.*請求", @"を特定する.{1,2}(テンプレート|フレーム)"),
                (@"定めるタグ.*請求", @"を特定する.{1,2}(テンプレート|フレーム)"),
                (@"を記述.*請求", @"を特定する.{1,2}(テンプレート|フレーム)"),
                (@"検索する.*請求", @"を特定する.{1,2}(テンプレート|フレーム)"),
                (@"取得する.*請求", @"を特定する.{1,2}(テンプレート|フレーム)"),
                (@"示す.*請求", @"を特定する.{1,2}(テンプレート|フレーム)"),
                (@"実際の.*請求", @"を特定する.{1,2}(テンプレート|フレーム)")
            };

            for (int i = 0; i < nodeArray.Length; i++)
            {
                // Each key is a regex tested against the surface; the paired second value is never
                // read.
                var target = maps.Where(p => Regex.IsMatch(nodeArray[i].Surface, p.Item1));
                var firstMatch = target.FirstOrDefault();
                // When no key matches, FirstOrDefault yields a default tuple whose Item1 is null.
                if (firstMatch.Item1 != null)
                {
                    var value = firstMatch.Item1;
                    nodeArray[i].Surface末尾 = value;
                    // The key is then used as a regex with "\.*" (literal dots) added to remove the
                    // matched part.
                    var tmpRegex = new Regex(value + @"\.*");
                    // Removes the span from the key's first word through the last occurrence of
                    // its closing word. For "XXに情報を含む請求", the key "に情報.*請求" leaves "XX".
                    nodeArray[i].Surface = tmpRegex.Replace(nodeArray[i].Surface, string.Empty);
                }
            }
            return nodeArray.ToList();
        }

        public static List<NodeExt> Confirm前記(IEnumerable<NodeExt> list)
        {
            var nodeArray = ChangeTo前記(list).ToArray();
            var sames = new[] { "前記", "この", "当該", "その" };
            for (int i = 0; i < nodeArray.Length; i++)
            {
                // Only the first marker found in array order is handled. "前記その装置" matches 前記 and
                // leaves "その装置".
                var match = sames.FirstOrDefault(p => nodeArray[i].Surface.Contains(p));
                if (match != null)
                {
                    nodeArray[i].Contains前記 = true;
                    nodeArray[i].前記の記載 = match;
                    nodeArray[i].Surface = nodeArray[i].Surface.Replace(match, string.Empty);
                }
            }
            return nodeArray.ToList();
        }

        /// <summary>
        /// A node whose Surface is exactly one of parts, followed by a 名詞 node, is replaced
        /// together with that node by one new node. The new node takes the noun's Surface and the
        /// verb's 種別 plus "&amp;", is flagged Contains前記, and keeps the verb text in 前記の記載. None of
        /// the noun's other fields are copied.
        /// </summary>
        public static List<NodeExt> ChangeTo前記(IEnumerable<NodeExt> list)
        {
            var nodeArray = list.ToArray();
            List<NodeExt> result = new List<NodeExt>();
            string[] parts = new string[] { "する", "したような", "されたような" };
            for (int i = 0; i < nodeArray.Length; i++)
            {
                if (parts.Contains(nodeArray[i].Surface) && i + 1 < nodeArray.Length && nodeArray[i + 1].品詞 == "名詞")
                {
                    var node = new NodeExt { Surface = nodeArray[i + 1].Surface, 品詞 = "名詞" };
                    node.種別 += (nodeArray[i].種別 + "&");
                    node.Contains前記 = true;
                    node.前記の記載 = nodeArray[i].Surface;
                    result.Add(node);
                    // Skips the noun that was merged; a matching word in last position has no
                    // follower and is kept as is.
                    i += 1;
                }
                else
                {
                    result.Add(nodeArray[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// 名詞のNodeをくっつける
        /// </summary>
        public static List<NodeExt> Compact名詞(IEnumerable<NodeExt> list)
        {
            var nodeArray = list.ToArray();
            var result = new List<NodeExt>();
            var newNode = new NodeExt();
            for (int i = 0; i < list.Count(); i++)
            {
                // Verbs with 種別 自立 or 非自立 also extend the current run.
                if (nodeArray[i].品詞 == "名詞"||(nodeArray[i].品詞 == "動詞" && (nodeArray[i].種別 == "自立"||nodeArray[i].種別 == "非自立")))
                {
                    newNode.Surface += nodeArray[i].Surface;
                    newNode.品詞 = "名詞";
                    // 種別 accumulates per node, e.g. "記録" (一般) plus "媒体" (サ変接続) gives Surface
                    // "記録媒体" and 種別 "一般&サ変接続&". Flags on the source nodes are not carried over.
                    newNode.種別 += (nodeArray[i].種別 + "&");
                }
                else
                {
                    // A null Surface means no run is open.
                    if (newNode.Surface != null)
                    {
                        result.Add(newNode);
                        newNode = new NodeExt();
                    }
                    result.Add(nodeArray[i]);

                }
            }
            // 末尾まで続いた名詞の並びも加える
            if (newNode.Surface != null)
            {
                result.Add(newNode);
            }

            return result;
        }

        /// <summary>
        /// 名詞に接尾されたサ変 例：する／した を一つにする 
        /// 指定した／した等
        /// </summary>
        public static List<NodeExt> Compactサ変動詞(IEnumerable<NodeExt> list)
        {
            var nodeArray = list.ToArray();
            var result = new List<NodeExt>();
            var newNode = new NodeExt();
            for (int i = 0; i < list.Count(); i++)
            {
                var node = nodeArray[i];
                if (node.品詞 == "動詞" && node.種別 == "非自立" && node.基本形 == "する")
                {
                    // A leading "する" has no preceding node and is dropped like an unmatched one.
                    var prevNode = i > 0 ? nodeArray[i - 1] : null;
                    if (prevNode != null && prevNode.種別.Contains("サ変接続"))
                    {
                        newNode.Surface = prevNode.Surface + node.Surface;
                        newNode.品詞 = "名詞&動詞";
                        // newNode.種別 starts null, so this yields prev + "&" + node without the
                        // trailing "&" that Compact名詞 adds.
                        newNode.種別 = newNode.種別 + prevNode.種別 + "&" + node.種別;
                        result[result.Count - 1] = newNode;
                        newNode = new NodeExt();
                    }
                }
                else
                {
                    result.Add(node);
                }
            }

            return result;
        }
    }
}
