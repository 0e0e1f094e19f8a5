using GALNOTO.Models.Data;

namespace GALNOTO.Auth.GUI.Models
{
    /// <summary>
    /// 認証の結果 (Page10_Result が表示する)
    /// </summary>
    public class AuthResponse
    {
        public bool IsSuccess { get; set; }

        /// <summary>サーバーからのメッセージ、または失敗の理由</summary>
        public string ErrorMessage { get; set; } = string.Empty;

        /// <summary>検証済みのライセンス情報 (失敗時は空のもの)</summary>
        public Activate4fugo2Response A4f2Response { get; set; } = new Activate4fugo2Response();
    }
}
