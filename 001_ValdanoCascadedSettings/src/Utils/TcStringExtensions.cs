/*
 * Joins path fragments with dots, so ["Db", "Port"] gives "Db.Port" and an empty array gives an
 * empty string.
 */
using System.Text;

namespace Valdano.CascadedSettings.Utils
{
    internal static class TcStringExtensions
    {
        public static string Concatenate(this string[] fragments)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < fragments.Length; i++)
            {
                // A null fragment appends nothing, which leaves two dots side by side.
                sb.Append(fragments[i]);
                if (i < fragments.Length - 1)
                {
                    sb.Append(".");
                }
            }
            return sb.ToString();
        }
    }
}
