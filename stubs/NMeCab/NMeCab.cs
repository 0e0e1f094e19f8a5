// Small working replacement of NMeCab (Japanese morphological analysis), which no registry serves.
// It hands the work on to MeCab from Debian (libmecab.so.2 with its default dictionary from
// /etc/mecabrc, e.g. mecab-ipadic-utf8) through P/Invoke, and offers only the members the tree
// calls: MeCabTagger.Create/Parse/ParseToNode and MeCabNode (Surface, Feature = IPADIC CSV
// columns, Next, Prev, Stat, ...).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace NMeCab
{
    public enum MeCabNodeStat
    {
        Nor = 0,
        Unk = 1,
        Bos = 2,
        Eos = 3,
    }

    public class MeCabNode
    {
        public MeCabNode Prev { get; internal set; }
        public MeCabNode Next { get; internal set; }
        public string Surface { get; internal set; }
        /// <summary>IPADIC の素性 (品詞,品詞細分類1,…,原形,読み,発音)。BOS/EOS では null。</summary>
        public string Feature { get; internal set; }
        public MeCabNodeStat Stat { get; internal set; }
        public int Length { get; internal set; }
        public int RLength { get; internal set; }
        public int PosId { get; internal set; }
        public long Cost { get; internal set; }

        public override string ToString() => Surface + "\t" + Feature;
    }

    public class MeCabTagger : IDisposable
    {
        private const string Lib = "libmecab.so.2";

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr mecab_new2(string arg);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr mecab_sparse_tonode2(IntPtr mecab, IntPtr str, UIntPtr len);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr mecab_strerror(IntPtr mecab);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        private static extern void mecab_destroy(IntPtr mecab);

        // struct mecab_node_t (64-bit layout)
        private static readonly int OffNext = IntPtr.Size;
        private static readonly int OffSurface = IntPtr.Size * 6;
        private static readonly int OffFeature = IntPtr.Size * 7;
        private static readonly int OffLength = IntPtr.Size * 8 + 4;
        private static readonly int OffRLength = OffLength + 2;
        private static readonly int OffPosId = OffLength + 8;
        private static readonly int OffStat = OffLength + 11;
        private static readonly int OffCost = IntPtr.Size * 8 + 40;

        private IntPtr mecab;
        private readonly object sync = new object();

        private MeCabTagger(IntPtr mecab)
        {
            this.mecab = mecab;
        }

        /// <summary>既定の辞書 (/etc/mecabrc の dicdir) でタガーを作る</summary>
        public static MeCabTagger Create()
        {
            IntPtr m = mecab_new2("");
            if (m == IntPtr.Zero)
                throw new InvalidOperationException("MeCab could not be started (libmecab2 and a dictionary such as mecab-ipadic-utf8 are needed).");
            return new MeCabTagger(m);
        }

        /// <summary>形態素の配列を返す (BOS/EOS は含まない)</summary>
        public MeCabNode[] Parse(string text)
        {
            var list = new List<MeCabNode>();
            for (MeCabNode node = ParseToNode(text).Next; node != null && node.Stat != MeCabNodeStat.Eos; node = node.Next)
                list.Add(node);
            return list.ToArray();
        }

        /// <summary>BOS ノードを返す。Next をたどると形態素、最後に EOS (Feature は null)</summary>
        public MeCabNode ParseToNode(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
            IntPtr buf = Marshal.AllocHGlobal(bytes.Length + 1);
            try
            {
                Marshal.Copy(bytes, 0, buf, bytes.Length);
                Marshal.WriteByte(buf, bytes.Length, 0);
                lock (sync)
                {
                    if (mecab == IntPtr.Zero)
                        throw new ObjectDisposedException(nameof(MeCabTagger));
                    IntPtr p = mecab_sparse_tonode2(mecab, buf, (UIntPtr)bytes.Length);
                    if (p == IntPtr.Zero)
                        throw new InvalidOperationException(Marshal.PtrToStringAnsi(mecab_strerror(mecab)));
                    MeCabNode first = null, prev = null;
                    for (; p != IntPtr.Zero; p = Marshal.ReadIntPtr(p, OffNext))
                    {
                        var node = ReadNode(p);
                        node.Prev = prev;
                        if (prev != null) prev.Next = node; else first = node;
                        prev = node;
                    }
                    return first;
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buf);
            }
        }

        private static MeCabNode ReadNode(IntPtr p)
        {
            var node = new MeCabNode
            {
                Length = (ushort)Marshal.ReadInt16(p, OffLength),
                RLength = (ushort)Marshal.ReadInt16(p, OffRLength),
                PosId = (ushort)Marshal.ReadInt16(p, OffPosId),
                Stat = (MeCabNodeStat)Marshal.ReadByte(p, OffStat),
                Cost = Marshal.ReadInt64(p, OffCost),
            };
            node.Surface = ReadUtf8(Marshal.ReadIntPtr(p, OffSurface), node.Length);
            if (node.Stat != MeCabNodeStat.Bos && node.Stat != MeCabNodeStat.Eos)
                node.Feature = ReadUtf8(Marshal.ReadIntPtr(p, OffFeature), -1);
            return node;
        }

        private static string ReadUtf8(IntPtr s, int length)
        {
            if (s == IntPtr.Zero) return "";
            if (length < 0)
            {
                length = 0;
                while (Marshal.ReadByte(s, length) != 0) length++;
            }
            var b = new byte[length];
            Marshal.Copy(s, b, 0, length);
            return Encoding.UTF8.GetString(b);
        }

        public void Dispose()
        {
            lock (sync)
            {
                if (mecab != IntPtr.Zero)
                    mecab_destroy(mecab);
                mecab = IntPtr.Zero;
            }
        }
    }
}
