// Stand-in for SharePoint's assembly (SharePoint is the host and is not rebuilt): the web part and
// its editor import these namespaces but call nothing from them; one empty type each lets the
// usings resolve.
namespace Microsoft.SharePoint.Administration
{
    public class SPFarm
    {
    }
}

namespace Microsoft.SharePoint.WebControls
{
    public class SPControl
    {
    }
}

namespace Microsoft.SharePoint.WebPartPages
{
    public class WebPartPage
    {
    }
}
