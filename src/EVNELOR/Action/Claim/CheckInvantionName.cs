/*
 * Cuts the description's invention name into parts at connecting phrases, then accepts a claim's
 * name if it equals or contains any part. The constructor builds the part list once, and Execute
 * checks one claim name against it. Execute returns a warning AlertInfo with the claim name marked
 * as the error word, or null when the name is consistent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;
using EVNELOR.Data.Result;

namespace EVNELOR.Action.Claim
{
    /// <summary>
    ///     請求項中の発明の名称のチェックを行います
    ///     請求項中の発明の名称が明細書中に存在することを確認します。
    /// </summary>
    public class CheckInvantionName
    {
        private List<string> _invantionNameList = new List<string>();

        /// <summary>
        ///     明細書中の発明の名称を確認します
        /// </summary>
        /// <param name="invantionNameInDescription">明細書中の発明の名称</param>
        public CheckInvantionName(string invantionNameInDescription)
        {
            // Each phrase becomes two spaces and the result is split on spaces with empties
            // dropped, e.g. "画像処理装置及び画像処理方法" gives ["画像処理装置", "画像処理方法"].
            var regex = new Regex("(及び|の|に係る|を用いた|による)");
            SetInvantionNameList(regex.Replace(invantionNameInDescription.Trim(), "  ")
                .Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries).ToList());
        }

        private List<string> GetInvantionNameList()
        {
            return _invantionNameList;
        }

        private void SetInvantionNameList(List<string> value)
        {
            _invantionNameList = value;
        }

        /// <summary>
        ///     請求項中の発明の名称のチェック
        /// </summary>
        /// <param name="nameInClaim">請求項中の発明の名称</param>
        public AlertInfo Execute(string nameInClaim)
        {
            // A null result means the name matched, so callers must treat null as "no alert".
            if (!Exist(nameInClaim))
            {
                var ret = new AlertInfo
                {
                    Message = "請求項に発明の名称が明細書と整合していません",
                    Level = AlertInfo.AlertLevel.Warning
                };
                ret.SetErrorWords(new List<string> { nameInClaim }, new List<string>(), false, RegexOptions.None);
                return ret;
            }

            return null;
        }

        private bool Exist(string value)
        {
            // When the name held nothing but these phrases or blanks, the list is empty and every
            // claim name passes.
            if (!GetInvantionNameList().Any()) return true;

            if (GetInvantionNameList().Exists(t => t == value)) return true;

            // Containment lets a longer claim name pass, e.g. "画像処理装置の制御部" contains "画像処理装置";
            // parts are never empty, so this cannot match trivially.
            if (GetInvantionNameList().Exists(t => value.Contains(t))) return true;

            return false;
        }
    }
}
