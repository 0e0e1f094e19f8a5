// 呼び出し側は Plugins を名前空間として using する
namespace GALNOTO.Config.SubConfig.Plugins {
    /// <summary>
    /// V1 = WCF (IEvnelorContract/ISyuseiContract), V2 = gRPC (EvnelorService/RewriteService)
    /// </summary>
    public enum IpcVersion {
        V1,
        V2,
    }

    public class Plugins {
        public IpcVersion IpcVer { get; set; } = IpcVersion.V2;
        public string MemoFilePath { get; set; } = string.Empty;
    }
}
