using System;
using System.Collections.Generic;

namespace TemplateObjet {
    /* use this comparer if you want your strings sorted as the most common users would do
     * a default alphabetical sort will produce a list like:
     * a1
     * a10
     * a2
     * while this comparer produces a list more like:
     * a1
     * a2
     * a10
     */
    public class NaturalComparer : IComparer<string> {

        /// <summary>
        /// Orders strings so that runs of digits compare by numeric value: "a2" comes before "a10".
        /// </summary>
        public int Compare(string x, string y) {
            return Comp(x, y);
        }

        /// <summary>
        /// Null comes before any string, and two nulls are equal.
        /// </summary>
        public static int Comp(string x, string y) {
            if (x == null && y == null) {
                return 0;
            }
            if (x == null) {
                return -1;
            }
            if (y == null) {
                return 1;
            }

            int x_len = x.Length;
            int y_len = y.Length;

            // The two indexes advance together. After a number run they can stand at different
            // places, for example "a01" against "a1".
            for (int x_ptr = 0, y_ptr = 0; x_ptr < x_len && y_ptr < y_len; x_ptr++, y_ptr++) {
                if (Char.IsDigit(x[x_ptr]) && Char.IsDigit(y[y_ptr])) {
                    long x_num = 0;
                    long y_num = 0;
                    // gather number in X
                    while (x_ptr < x_len && Char.IsDigit(x[x_ptr])) {
                        // Accumulating in a long overflows silently for runs of more than 18
                        // digits.
                        x_num = x_num * 10 + (long)x[x_ptr] - (long)'0';
                        x_ptr++;
                    }
                    // gather number in Y
                    while (y_ptr < y_len && Char.IsDigit(y[y_ptr])) {
                        y_num = y_num * 10 + (long)y[y_ptr] - (long)'0';
                        y_ptr++;
                    }
                    if (x_num != y_num) {
                        return x_num > y_num ? 1 : -1;
                    }
                }
                // The while loops leave the indexes on the first non-digit, and the loop's own
                // increment then skips that character unless it is compared here.
                if (x_ptr < x_len && y_ptr < y_len && x[x_ptr] != y[y_ptr]) {
                    return x[x_ptr] > y[y_ptr] ? 1 : -1;
                }
            }
            // When one string is a prefix of the other, the shorter one sorts first. Equal numbers
            // with different leading zeros compare on length, so "a01" comes after "a1".
            return x_len - y_len;
        }
    }
}
