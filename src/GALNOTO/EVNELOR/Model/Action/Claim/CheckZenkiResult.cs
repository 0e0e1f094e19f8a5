/*
 * Maps each CheckZenkiResult.ErrorType error to the dialog text shown for it. Several types share
 * one message, and asking for a message when there is no error throws.
 */
using System;

namespace GALNOTO.EVNELOR.Model.Action.Claim
{
    public class CheckZenkiResult
    {
        public CheckZenkiResult()
        {
        }

        public static string ConvertToErrorMessage(ErrorType type)
        {
            switch (type)
            {
                case ErrorType.従属先に記載なし_前記のみ存在_確定:
                    return DialogTexts.ThereIsSaidOnly_CertainTypo;
                case ErrorType.従属先に記載なし_前記がどこにもない_前記の記載漏れ_微レ存:
                    // This case and the other 前記の記載漏れ cases all return the same
                    // ThereIsSaidOrNot_SaidTypo message, whether the finding is certain or only
                    // possible.
                    return DialogTexts.ThereIsSaidOrNot_SaidTypo;
                case ErrorType.従属先に記載なし_前記の記載漏れ_確定:
                    return DialogTexts.ThereIsSaidOrNot_SaidTypo;
                case ErrorType.従属先に記載なし_前記が前記なしの記載より前にある_確定:
                    return DialogTexts.WriteingIsNotCorrect;
                case ErrorType.従属先に前記付きの記載あり_前記の記載漏れ_確定:
                    return DialogTexts.ThereIsSaidOrNot_SaidTypo;
                case ErrorType.従属先に前記なしの記載あり_前記の記載漏れ_微レ存:
                    return DialogTexts.ThereIsSaidOrNot_SaidTypo;
                // Both エラーなし and any value outside the enum throw, so callers must pass only real
                // errors.
                case ErrorType.エラーなし:
                default:
                    throw new Exception(Res.Globals.Exception.EssentialError());
            }
        }

        /// <summary>
        /// Numbered from 0 in declaration order, so エラーなし, declared last, is 6.
        /// </summary>
        public enum ErrorType { 従属先に記載なし_前記のみ存在_確定 = 0, 従属先に記載なし_前記がどこにもない_前記の記載漏れ_微レ存, 従属先に記載なし_前記の記載漏れ_確定,
            従属先に記載なし_前記が前記なしの記載より前にある_確定, 従属先に前記付きの記載あり_前記の記載漏れ_確定, 従属先に前記なしの記載あり_前記の記載漏れ_微レ存, エラーなし };

    }
}
