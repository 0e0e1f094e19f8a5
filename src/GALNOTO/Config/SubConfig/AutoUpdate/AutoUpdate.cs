// 呼び出し側は AutoUpdate を名前空間として using する
namespace GALNOTO.Config.SubConfig.AutoUpdate {
    public enum UpdateType {
        StableVersion,
        BetaVersion,
        DevelopVersion,
    }

    public class AutoUpdate {
        /// <summary>
        /// Starts at StableVersion, so an instance whose Type is never set reports the stable
        /// channel.
        /// </summary>
        public UpdateType Type { get; set; } = UpdateType.StableVersion;
    }
}
