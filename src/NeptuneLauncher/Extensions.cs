/*
 * Joins a string-to-string dictionary into "key=value" pairs separated by "&&", in enumeration
 * order.
 */
using System.Collections.Generic;

namespace NeptuneLauncher
{
    public static class Extensions
    {
        public static string ToHostnameRemapString(this Dictionary<string, string> dictionary)
        {
            string res = string.Empty;
            foreach (KeyValuePair<string, string> item in dictionary)
            {
                res += $"{item.Key}={item.Value}&&";
            }
            
            // Trims the final "&&", so {a:1, b:2} gives "a=1&&b=2"; an empty dictionary returns an
            // empty string.
            if(res.Length > 0)
                res = res.Substring(0, res.Length - 2);

            return res;
        }
    }
}
