/*
 * Turns text such as "0, 3-5,12" into the flat array [0,3,4,5,12]. All whitespace is stripped
 * first, empty comma slots are skipped, and each item is either one non-negative integer or an
 * inclusive ascending range. Output keeps input order and duplicates, with no sorting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Sellezo.SerialStarSdk.Extensions
{
    public static class Text2IntArrayExtensions
    {
        public static int[] Parse2IntArray(this string text)
        {
            // Null and empty input are both rejected. The text itself is passed as the parameter
            // name.
            if (string.IsNullOrEmpty(text))
                throw new ArgumentNullException(text);
            const char dash = '-';
            var separ = new[] { ',' };
            var intList = new List<int>();
            var noSpaces = new string((text.ToCharArray().Where(c => !char.IsWhiteSpace(c)).ToArray()));
            var items = noSpaces.Split(separ, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in items)
            {
                // NumberStyles.None rejects signs, so a dash always means a range. "-5" splits
                // into a single part and fails in ParseChain.
                if (item.Contains(dash))
                    intList.AddRange(ParseChain(item, dash));
                else
                    intList.Add(int.Parse(item, NumberStyles.None));
            }
            return intList.ToArray();
        }

        private static int[] ParseChain(string text, char ranger)
        {
            // RemoveEmptyEntries makes "3--5" split into ["3","5"], so it is accepted as 3-5.
            var chain = text.Split(new[] { ranger }, StringSplitOptions.RemoveEmptyEntries);
            if (chain.Length != 2)
                throw new FormatException("The chain must consist of two values.");
            var start = int.Parse(chain[0], NumberStyles.None);
            var finish = int.Parse(chain[1], NumberStyles.None);
            // Equal ends fail too, so "4-4" throws and a single value has to be written as "4".
            if (start >= finish)
                throw new FormatException("The chain must consist 'from' and 'to' values.");
            // For "3-5", the length is 1 + 5 - 3 = 3, filled as 3, 4, 5.
            var arr = new int[1 + finish - start];
            for (var i = 0; i < arr.Length; i++)
            {
                arr[i] = start + i;
            }
            return arr;
        }
    }
}
