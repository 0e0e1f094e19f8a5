using EVNELOR.Data.Result;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Action.Claim
{
    /// <summary>
    /// 発明の名称チェック
    /// </summary>
    public class CheckInventionName
    {
        /// <summary>
        /// 発明の名称の部分リスト
        /// </summary>
        private List<string> _inventionNameInDescriptionList = new List<string>();

        /// <summary>
        /// 明細書の発明の名称を部分リストに分割して保持する
        /// </summary>
        /// <param name="inventionNameInDescription">明細書の発明の名称のテキスト</param>
        public CheckInventionName(string inventionNameInDescription)
        {
            // Each run of the listed connective words becomes a space, so a name is split
            // into parts at 等, の, 及び, 又は and に係る.
            var replaceRegex = new Regex(@"(等|の|及び|又は|に係る)+");
            setList(
                        replaceRegex.Replace(
                                    (inventionNameInDescription.Trim()),
                                    " ")
                                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList());
        }

        /// <summary>
        /// 発明の名称取得
        /// </summary>
        /// <returns>発明の名称の部分リスト</returns>
        private List<string> getList()
        {
            return _inventionNameInDescriptionList;
        }

        /// <summary>
        /// 発明の名称設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void setList(List<string> value)
        {
            _inventionNameInDescriptionList = value;
        }

        /// <summary>
        /// 明細書の発明の名称のリストに発明の名称のリストが含まれているか確認する。
        /// </summary>
        /// <param name="nameInClaim">請求項の本文</param>
        /// <returns>含まれていれば<c>true</c>、含まれていなければ<c>false</c>を返す</returns>
        private bool isContainInDescription(string nameInClaim)
        {
            // An empty part list, such as from a blank description name, accepts every claim name.
            if (getList().Any() == false)
            {
                return true;
            }

            if (getList().Exists(i => i == nameInClaim))
            {
                return true;
            }

            // A claim name passes if it equals a part or ends with one, so a prefix before a
            // listed part is allowed.
            if (getList().Exists(i => nameInClaim.EndsWith(i)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 発明の名称チェック
        /// </summary>
        /// <param name="nameInClaim">請求項に記載の発明の名称</param>
        /// <returns>エラー時に返却</returns>
        public AlertInfo Execute(string nameInClaim)
        {
            // Only the claim name is highlighted, and at Warning level, not Error.
            if (isContainInDescription(nameInClaim) == false)
            {
                var info = new AlertInfo
                {
                    Message = DialogTexts.AlertClaimInventionName,
                    Level = AlertInfo.AlertLevel.Warning
                };
                info.SetErrorWords(new List<string> { nameInClaim }, new List<string>(), false, RegexOptions.None);

                return info;
            }

            return null;
        }
    }
}
