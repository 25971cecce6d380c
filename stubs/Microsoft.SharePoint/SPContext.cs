// Stand-in for SharePoint's assembly (SharePoint is the host and is not rebuilt): the current
// site is the ASP.NET application, so its server-relative URL is the application's virtual path.
using System.Web;

namespace Microsoft.SharePoint
{
    public sealed class SPContext
    {
        public static SPContext Current
        {
            get { return new SPContext(); }
        }

        public SPWeb Web
        {
            get { return new SPWeb(); }
        }
    }

    public sealed class SPWeb
    {
        /// <summary>
        /// The application's virtual path, or "/" outside an ASP.NET application.
        /// </summary>
        public string ServerRelativeUrl
        {
            get { return HttpRuntime.AppDomainAppVirtualPath ?? "/"; }
        }
    }
}
