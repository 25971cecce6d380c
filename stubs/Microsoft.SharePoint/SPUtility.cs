// Stand-in for SharePoint's assembly (SharePoint is the host and is not rebuilt): URL joining only.
namespace Microsoft.SharePoint.Utilities
{
    public static class SPUtility
    {
        /// <summary>
        /// Joins two URL parts with exactly one slash between them.
        /// </summary>
        public static string ConcatUrls(string firstPart, string secondPart)
        {
            return (firstPart ?? "").TrimEnd('/') + "/" + (secondPart ?? "").TrimStart('/');
        }
    }
}
