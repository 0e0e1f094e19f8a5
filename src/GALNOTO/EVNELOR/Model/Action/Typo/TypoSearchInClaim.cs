/*
 * Runs the typo checks on the claims of a description, choosing the claim text and the NG-list
 * path by its language. Japanese claims go through the user-defined NG search and then the 前記 and
 * 第 checks, with their items appended in that order. English claims get only the user-defined
 * search. Nothing is searched unless the description has claims and every claim carries one of two
 * accepted names.
 */
using EVNELOR;
using EVNELOR.Action.SpellCheck;
using EVNELOR.Action.Typo;
using System.Collections.Generic;
using EVNELOR.Data;
using EVNELOR.Data.Claims;
using System.Linq;
using GALNOTO.Config;
using System;
using Language = EVNELOR.Data.Descriptions.Language;

namespace GALNOTO.EVNELOR.Model.Action.Typo {
    public class TypoSearchInClaim : SearchBase {
        Description _descrip;

        public TypoSearchInClaim(Description descrip) {
            _descrip = descrip;
        }

        public List<VariousItem> Search(EvnelorConfig config) {

            // When the description is refused, the config is not read at all.
            if (!CanSearch()) {
                return new List<VariousItem>();
            }

            switch (_descrip.Language) {
                case Language.Japanease:


                    string allTxt = _descrip.ClaimStruct.AllClaims;
                    TypoUserDefined nDefined = new TypoUserDefined(_descrip);
                    string csvPath = config.TypoConfig.NGFilePath;
                    var list = nDefined.SearchAt(allTxt, csvPath, new List<UserDefinedItem>());

                    var typoMissing前記 = new TypoMissing前記(allTxt);
                    List<VariousItem> resultMissing前記 = typoMissing前記.Search();
                    list.AddRange(resultMissing前記);

                    var typoMissing第 = new TypoMissing第(allTxt);
                    List<VariousItem> resultMissing第 = typoMissing第.Search();
                    list.AddRange(resultMissing第);

                    return list;

                case Language.English:
                    string allTxtEn = _descrip.DescriptionEn.ClaimCollection.TextOfAllClaims;
                    string csvKeywordSearch = config.TypoConfigEn.NGFilePath;
                    TypoUserDefined search = new TypoUserDefined(_descrip);
                    return search.SearchAt(allTxtEn, csvKeywordSearch, new List<UserDefinedItem>());

                default:
                    // CanSearch already returns false for any other language, so the guard above
                    // returns before this point is reached.
                    throw new NotImplementedException();
            }
        }

        private bool CanSearch() {

            switch (_descrip.Language) {
                case Language.Japanease:
                    // All is true on an empty claim list, so ContainsClaims is what turns away a
                    // description without claims.
                    return _descrip.ContainsClaims && _descrip.ClaimStruct.Claims.All(n => n.Name == StringDecoder.my(-101039023) || n.Name == StringDecoder.my(-100998034));

                case Language.English:
                    return _descrip.DescriptionEn.ContainsClaims && _descrip.DescriptionEn.ClaimCollection.All(n => n.Name == StringDecoder.my(-100997963) || n.Name == StringDecoder.my(-100997987));


                default:
                    return false;
            }
        }
    }
}
