using System;

namespace EVNELOR
{
    public class ConstWordReplace
    {
        private readonly string numString = "_︽_︾_︵_⦗_⦘_︶_︐_︑_︿_︹_︺_︹_︺";

        public ConstWordReplace()
        {

        }

        public string GetReplacedString(int num)
        {
            string temp = string.Empty;
            if (num == 0)
            {
                temp = numString[0].ToString();
            }
            else
            {
                // Digit count, e.g. 305 gives log10 about 2.48 plus 1, so the loop runs for i = 1
                // to 3; negative numbers are not handled.
                double keta = Math.Log10(num) + 1;
                for (int i = 1; i <= keta; i++)
                {
                    // Digit i counted from the right, e.g. num=305, i=2: 305/10 - 305/100*10 = 30
                    // - 30 = 0.
                    int digit = num / Power10(i - 1) - num / Power10(i) * 10;
                    // Digits are appended lowest first, so 305 becomes the characters for 5, 0 and
                    // 3 in that order; digit d is the character after the d-th "_" separator.
                    temp += numString[2 * digit + 1].ToString();
                }
            }

            return "_" + temp + "_";
        }

        /// <summary>
        /// Returns 10 to the power i, computed recursively.
        /// </summary>
        private int Power10(int i)
        {
            if (i != 0)
                return 10 * Power10(i - 1);
            return 1;
        }

    }
}
