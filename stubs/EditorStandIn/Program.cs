// Editor stand-in program: `mono EditorStandIn.exe [text-file]` serves RewriteService on the pipe
// "RewriteGrpc/v1" (mapped to RewriteGrpc_v1) over the file's text (or a short sample) until Enter.
using System;
using System.IO;

namespace EditorStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string text = args.Length > 0 ? File.ReadAllText(args[0]) : "【請求項１】\n本体１０と、蓋２０とを備える容器。\n";
            var editor = new RewriteEditor(text);
            using (editor.Serve())
            {
                Console.WriteLine("editor stand-in: serving RewriteService on RewriteGrpc/v1; Enter to stop");
                Console.ReadLine();
                Console.WriteLine(editor.Text);
            }
        }
    }
}
