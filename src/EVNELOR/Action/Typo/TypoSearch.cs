/*
 * Runs the typo checks for one description and concatenates their findings in call order.
 * Descriptions marked English get only the user-defined check; all others also get the
 * Japanese-text checks, each built from the description or from its paragraphs.
 */
using GALNOTO.Config;

using System;
using System.Linq;
using System.Collections.Generic;

using EVNELOR.Data;
using EVNELOR.Data.Descriptions;

namespace EVNELOR.Action.Typo
{
    using GALNOTO.EVNELOR.Model.Action.Typo;

    public class TypoSearch : SearchBase
    {
        #region メンバ変数

        /// <summary>対象被参照説明書</summary>
        private readonly Description _descripRef;

        #endregion

        #region コンストラクタ

        public TypoSearch(Description descrip)
        {
            _descripRef = descrip;
        }

        #endregion

        #region 被参照メソッド

        public List<VariousItem> Search(int threthouldCharacterNumber, Boolean onlyEmbodiment, EvnelorConfig config)
        {
            var items = new List<VariousItem>();

            if (!_descripRef.IsEnglish)
            {
                items.AddRange(new TypoNoPeried(_descripRef).Search());
                items.AddRange(new TypoDittography(_descripRef).Search());
                items.AddRange(new TypoBracket(_descripRef.Paragraph.ToList()).Search());
                items.AddRange(new TypoIntegrated(_descripRef, threthouldCharacterNumber, onlyEmbodiment).Search());
                items.AddRange(new TypoProhibitedCharsByJPO( _descripRef.Paragraphs).Search(null));
                items.AddRange(new TypoRegisteredTrademark(_descripRef.Paragraphs).Search(config));
                // The subject check sees only the Means paragraphs followed by the Embodiment
                // paragraphs, not the whole description.
                var list = new List<Paragraph>();
                list.AddRange(_descripRef.Means);
                list.AddRange(_descripRef.Embodiment);
                items.AddRange(new TypoNoSubject(list).Search());

            }
            items.AddRange(new TypoUserDefined(_descripRef).Search(config));
            return items;
        }


        public List<VariousItem> Search(EvnelorConfig config)
        {
            // The character threshold and embodiment-only flag come from the typo section of the
            // config, which is also passed down for the trademark and user-defined checks.
            return Search(config.TypoConfig.threthouldCharacterNumber, config.TypoConfig.EnableOnlyEmbodiment, config);
        }
        #endregion
    }
}
