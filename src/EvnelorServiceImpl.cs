using EVNELOR;
using EVNELOR.Action;
using Grpc.Core;
using GALNOTO.Config;
using GALNOTO.EVNELOR.IPC.Model.Generated;
using GALNOTO.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Google.Protobuf.WellKnownTypes;

/// <summary>
/// IPCサービスクラス
/// </summary>
public sealed class EvnelorServiceImpl : EvnelorService.EvnelorServiceBase
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public EvnelorServiceImpl()
    {
    }

    /// <summary>
    /// ライセンスによるサービス利用可否を検証する
    /// </summary>
    /// <exception cref="RpcException">利用不可能な場合の例外</exception>
    private static void VerifyLicense()
    {
        // Every licensed RPC calls this first, so clients get PermissionDenied while rewriting is
        // disabled.
        if ( !SharedState.Config.LicenseConfig.RewriteEnabled )
        {
            var error = new Status ( StatusCode.PermissionDenied, "ライセンスを登録してください" );
            throw new RpcException ( error );
        }
    }

    /// <summary>
    /// 指定されたファイル名の図面から部番と「説明」を抽出する
    /// </summary>
    /// <param name="request">リクエスト</param>
    /// <param name="context">サーバーコンテキスト</param>
    /// <returns>レスポンス</returns>
    public override Task<Description> Parse ( ParseRequest request, ServerCallContext context )
    {
        VerifyLicense ();
        // The reply is built by ParseE, so its symbols and explanations come from the file's text.
        string text = SharedState.mainWindow.GetCheckedFileRawText ( request.FileName );
        return Task.FromResult ( ParseE ( text ) );
    }

    /// <summary>
    /// 指定されたテキストから部番と「説明」を抽出する
    /// </summary>
    /// <param name="request">リクエスト</param>
    /// <param name="context">サーバーコンテキスト</param>
    /// <returns>レスポンス</returns>
    public override Task<Description> ParseWithText ( ParseWithTextRequest request, ServerCallContext context )
    {
        VerifyLicense ();
        return Task.FromResult ( ParseE ( request.Text ) );
    }
    
    /// <summary>
    /// 現在表示されている部番情報を取得する
    /// </summary>
    /// <param name="request">リクエスト</param>
    /// <param name="context">サーバーコンテキスト</param>
    /// <returns>レスポンス</returns>
    public override Task<Description> GetCurrentInfo ( Empty request, ServerCallContext context )
    {
        VerifyLicense ();
        return Task.FromResult ( DescribeShowingInfo () );
    }

    /// <summary>
    /// 現在表示されている部番情報を抽出したものを Description 構造体としてシリアライズして返す
    /// </summary>
    /// <returns>記述構造体情報</returns>
    private Description DescribeShowingInfo ()
    {
        Description response = new Description ();
        // Flattens the symbols of every SymbolName into one list in SNList order; an empty result
        // gives an empty Items.
        foreach ( SymbolName sname in SharedState.results.SymbolList.SNList )
        {
            var symbols = sname.Symbols.Select ( s => new Symbol () { Code = s } );
            response.Items.AddRange ( symbols );
        }
        return response;
    }

    /// <summary>
    /// 指定されたテキストから部番を抽出する
    /// </summary>
    /// <param name="request">リクエスト</param>
    /// <param name="context">サーバーコンテキスト</param>
    /// <returns>レスポンス</returns>
    public override Task<Description> ParseSimple ( ParseRequestSimple request, ServerCallContext context )
    {
        VerifyLicense ();
        // Resolves to the private one-argument Parse rather than the RPC overload; it returns
        // symbols only, with no explanations.
        return Task.FromResult ( this.Parse ( request.Text ) );
    }

    /// <summary>
    /// チェック記録ファイルを作成する
    /// </summary>
    /// <param name="request">リクエスト</param>
    /// <param name="context">サーバーコンテキスト</param>
    /// <returns>レスポンス</returns>
    public override Task<CreateCheckRecordResponse> CreateCheckRecord ( Empty request, ServerCallContext context )
    {
        VerifyLicense ();
        return Task.FromResult ( CreateRecord () );
    }

    /// <summary>
    /// チェック記録ファイルを作成する本体
    /// </summary>
    /// <returns>レスポンス</returns>
    private CreateCheckRecordResponse CreateRecord ()
    {
        // Any failure, including a missing file path, comes back as Success=false with the message
        // rather than as an RPC error.
        try
        {
            // The path is set by SetCheckedFileName; if it is empty, no record is created.
            if ( string.IsNullOrEmpty ( SharedState.GetCheckedFilePath () ) )
            {
                throw new Exception ( "PDFが選択されていません" );
            }
            var record = new CheckedRecord ( SharedState.GetCheckedFilePath () );
            string output = record.Create ( "CheckRecord", EvnelorConfig.Version );
            return new CreateCheckRecordResponse () { Success = true, ErrorMessage = string.Empty, Path = output };
        }
        catch ( Exception e )
        {
            return new CreateCheckRecordResponse () { Success = false, ErrorMessage = e.Message, Path = string.Empty };
        }
    }

    /// <summary>
    /// 指定されたテキストから<see cref="SymbolName"/>を抽出し記述構造体とする
    /// </summary>
    /// <param name="text">テキスト</param>
    /// <returns>記述構造体情報</returns>
    private Description Parse ( string text )
    {
        // Paths and flags are read from the shared config on every call, so a settings change
        // applies to the next request.
        string dic = SharedState.FilePaths.dictionaryPath;
        string pat = SharedState.FilePaths.patternsPath;
        string rul = SharedState.FilePaths.rulesPath;
        string ci     = SharedState.Config.PartNumberConfig.SymbolNameFilePath;
        string nci    = SharedState.Config.PartNumberConfig.NotSymbolNameFilePath;
        bool  allrage = SharedState.Config.PartNumberConfig.EnableCheckAllRange;
        bool  ignseq  = SharedState.Config.PartNumberConfig.IgnoreSequenceNumber;

        // 1. text から文字列情報を抽出する
        var sym = new PickupSymbols ( text, dic, pat, rul, ci, nci, allrage, ignseq ).Execute ();

        // 2. 記述構造体に文字列情報を挿入する
        var response = new Description ();
        // Codes are appended as found; duplicates across names are kept.
        foreach ( SymbolName sname in sym.SNList )
        {
            var symbols = sname.Symbols.Select ( s => new Symbol () { Code = s } );
            response.Items.AddRange ( symbols );
        }

        return response;
    }

    /// <summary>
    /// 指定されたテキストから「説明」を取り出して記述構造体とする
    /// </summary>
    /// <param name="text">テキスト</param>
    /// <returns>記述構造体情報</returns>
    private Description ParseE ( string text )
    {
        // Invoke blocks this gRPC worker thread until the search has run on the GUI thread.
        SharedState.mainWindow.Invoke ( new MethodInvoker ( () =>
        {
            // GUIスレッドで実行
            var gloss = new EVNELOR.Action.GlossarySearcher ();
            gloss.Execute ();
        } ) );

        // Polls once per second with no timeout, so the call does not return while the glossary is
        // still loading.
        while ( SharedState.workState.IsGlossaryLoading () )
        {
            // Gloss初期化待ち
            System.Threading.Thread.Sleep ( 1000 );
        }

        // 説明の取得
        var resolver = new ExplainResolver ();
        // Explanations are resolved from the passed text once the search has finished.
        var expList = resolver.Execute ( text );

        // 符号も渡されたテキストから集める
        var response = this.Parse ( text );
        var explains = expList.Select ( f => new Explain() { Name = f.Glossary, Description = f.Description } );    // 読み取ったExplainオブジェクト
        response.Explains.AddRange ( explains );

        return response;
    }

    /// <summary>
    /// チェックファイルの名前を強制的に設定する
    /// </summary>
    /// <param name="request">リクエスト</param>
    /// <param name="context">サーバーコンテキスト</param>
    /// <returns>レスポンス</returns>
    public override Task<Empty> SetCheckedFileName ( SetCheckedFileNameRequest request, ServerCallContext context )
    {
        // No license check here; the name is stored even while the service is unlicensed.
        return Task.FromResult ( SetFilename ( request.Filename ) );
    }

    /// <summary>
    /// チェックファイルの名前を強制的に設定する本体
    /// </summary>
    /// <param name="filename">ファイル名</param>
    /// <returns>レスポンス</returns>
    private Empty SetFilename ( string filename )
    {
        // An empty filename is passed on as is.
        SharedState.SetCheckedFilePath ( filename );
        return new Empty ();
    }

    /// <summary>
    /// サーバの生存確認用API
    /// </summary>
    /// <param name="request">リクエスト</param>
    /// <param name="context">サーバーコンテキスト</param>
    /// <returns>レスポンス</returns>
    public override Task<Empty> Echo ( Empty request, ServerCallContext context )
    {
        // Answers without a license check, so it succeeds whenever the server is running.
        return Task.FromResult ( new Empty () );
    }
}
