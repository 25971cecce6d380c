using System;
using System.Web;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace ALTEVEL.classes
{
    /// <summary>
    /// Small string, number and markup helpers shared by the web part and its editor part.
    /// </summary>
    public static class GenUtil
    {
        /// <summary>
        /// True for null, empty or white space only.
        /// </summary>
        public static bool IsNull(string s)
        {
            return String.IsNullOrWhiteSpace(s);
        }

        /// <summary>
        /// The trimmed text, or "" for null.
        /// </summary>
        public static string SafeTrim(string s)
        {
            return s == null ? "" : s.Trim();
        }

        /// <summary>
        /// Null-safe comparison that ignores case.
        /// </summary>
        public static bool IsEqual(string s1, string s2)
        {
            return String.Equals(s1, s2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The trimmed text as an int. Empty text or text that is not a whole number gives 0.
        /// </summary>
        public static int SafeToNum(string s)
        {
            int iNum;
            return int.TryParse(SafeTrim(s), out iNum) ? iNum : 0;
        }

        public static class PathHelper
        {
            /// <summary>
            /// A script include. With bAsGiven false the URL is relative to the current site.
            /// </summary>
            public static string AddJsScript(string sUrl, bool bAsGiven)
            {
                return String.Format("<script type=\"text/javascript\" src=\"{0}\"></script>", GetUrl(sUrl, bAsGiven));
            }

            /// <summary>
            /// A stylesheet link. With bAsGiven false the URL is relative to the current site.
            /// </summary>
            public static string AddCssLink(string sUrl, bool bAsGiven)
            {
                return String.Format("<link rel=\"stylesheet\" type=\"text/css\" href=\"{0}\" />", GetUrl(sUrl, bAsGiven));
            }

            private static string GetUrl(string sUrl, bool bAsGiven)
            {
                if (!bAsGiven) sUrl = SPUtility.ConcatUrls(SPContext.Current.Web.ServerRelativeUrl, sUrl);
                return HttpUtility.HtmlAttributeEncode(sUrl);
            }
        }
    }
}
