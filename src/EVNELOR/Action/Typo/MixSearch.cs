/*
 * Collects spelling-variant results for a description. User-defined terms from MixUserDefined
 * always come first, followed by the built-in pair search chosen by the document language.
 * Japanease uses MixIntegrated and English uses MixIntegratedEn; any other language gets only the
 * user-defined results.
 */
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;
using GALNOTO.Config;
using System.Collections.Generic;

namespace EVNELOR.Action.Typo
{
    /// <summary>
    /// 表記ゆれの抽出クラス
    /// </summary>
    public class MixSearch : SearchBase
    {
        private readonly Description cls_Description;

        public MixSearch(Description descrip)
        {
            cls_Description = descrip;
        }

        public List<VariousItem> Search(EvnelorConfig config)
        {
            //ユーザ定義の摘出
            List<VariousItem> items = new List<VariousItem>();
            items.AddRange(new MixUserDefined(this.cls_Description).Search(config));

            //文書の言語に応じた表記ゆれの摘出
            switch (cls_Description.Language)
            {
                case Language.Japanease:
                    items.AddRange(new MixIntegrated(cls_Description).Search(config));
                    break;
                case Language.English:
                    items.AddRange(new MixIntegratedEn(cls_Description).Search(config));
                    break;
            }

            return items;
        }
    }
}
