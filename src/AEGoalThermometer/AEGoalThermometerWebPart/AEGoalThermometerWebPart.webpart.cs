/*
 * Renders a SharePoint web part that draws a goal thermometer in the browser: the server writes
 * stylesheet links, script tags and one container div whose aegt-attr-* attributes carry the
 * shared personalized settings, and the client scripts draw from that container. OnInit builds the
 * control tree, which also wires Page_Load, and then runs ValidateLicenseInfo, which fills
 * gs_licenseInfo and gs_licenseAlert before Load. Page_Load then fills the CSS, script and
 * container literals and turns a non-empty licence alert into a delayed browser alert. The licence
 * check stamps InstallDate on first use, then takes a key from the property or from app settings,
 * and either counts down a 30-day evaluation from InstallDate or checks the segments of the key.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;

namespace AEGoalThermometer.AEGoalThermometerWebPart
{
    [ToolboxItemAttribute(false)]
    public partial class AEGoalThermometerWebPart : WebPart
    {
        /// <summary>
        /// Licence status text, reset and then written by each ValidateLicenseInfo call.
        /// </summary>
        public string gs_licenseInfo;
        /// <summary>
        /// Licence problem text, reset by ValidateLicenseInfo; Page_Load raises a browser alert
        /// with it unless GenUtil.IsNull reports it empty.
        /// </summary>
        public string gs_licenseAlert;

        public AEGoalThermometerWebPart()
        {
        }

        /// <summary>
        /// Every property below is WebBrowsable(false), so the stock property editor does not list
        /// them. The base collection is kept, and one custom editor part is appended whose ID is
        /// derived from this part's ID, so two thermometers on one page get distinct editor IDs.
        /// </summary>
        public override EditorPartCollection CreateEditorParts()
        {
            EditorPartCollection oOrigCollection = base.CreateEditorParts();
            return new EditorPartCollection(oOrigCollection,
                new EditorPart[] {
                    new ALTEVEL.classes.AEGoalThermometerEditorPart { ID = this.ID + "_GoalThermometerEditorPart", Title = "Goal Thermometer Settings" } });
        }

        #region backing values

        /// <summary>
        /// When this is empty, ValidateLicenseInfo falls back to the "AEGT" app setting and then to
        /// the "AEWB" app setting.
        /// </summary>
        string _LicenseKey = "";
        /// <summary>
        /// An empty value triggers stamping on the next licence check. It is stored as
        /// yyyyMMddHHmmss (24-hour clock).
        /// </summary>
        string _InstallDate = "";
        
        /// <summary>
        /// Added as an extra stylesheet link after the two built-in ones when GenUtil.IsNull does
        /// not report it empty.
        /// </summary>
        string _ExtraCssUrl = "";
        /// <summary>
        /// Written into a style block after all the links, with "&lt;/" rewritten first.
        /// </summary>
        string _ExtraCssInline = "";
        /// <summary>
        /// When true, neither jQuery nor the jQuery.noConflict call is emitted.
        /// </summary>
        bool _DisableJQueryLoading = false;

        /// <summary>
        /// Amounts are emitted as plain integer text, e.g. 10000 becomes
        /// aegt-attr-goalamount='10000'.
        /// </summary>
        int _GoalAmount = 10000;
        int _CurrentAmount = 0;


        string _HeaderText = "My Goal Thermometer";
        string _BottomText = "Last Updated 9/9/2015";
        string _MyFontColor = "#000000";
        string _MyBackgroundColor = "transparent";
        /// <summary>
        /// Emitted as its integer value, not as a colour string like the font and background
        /// colours.
        /// </summary>
        int _MercuryColor = 0;

        int _AnimationTime = 2000;
        string _NumberPrefix = "$";
        string _NumberSuffix = "";
        /// <summary>
        /// These three reach the client as attributes; UseBig becomes "1" or "0".
        /// </summary>
        int _TickMarkSegmentCount = 4;
        int _WidthOfNumbers = 80;
        bool _UseBig = true;

        //query web
        string _QueryWebUrl = "";
        /// <summary>
        /// Names of the list and fields that the client reads; each is HTML-encoded into a
        /// single-quoted attribute. The default field names apply until the settings are changed.
        /// </summary>
        string _QueryListname = "";
        string _QueryViewFieldGoalAmount = "GoalAmount";
        string _QueryViewFieldCurAmount = "CurrentAmount";
        string _QueryViewFieldHeader = "HeaderMessage";
        string _QueryViewFieldFooter = "FooterMessage";
        /// <summary>
        /// Emitted as plain integer text; the default 0 is emitted as "0".
        /// </summary>
        int _AmountDivisor = 0;

        #endregion








        /// <summary>
        /// InitializeControl must run first, because it creates the literals and attaches
        /// Page_Load. The licence check runs here so that gs_licenseAlert is already set when
        /// Page_Load reads it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.InitializeControl();
            this.ValidateLicenseInfo();
        }
        #region control props
        /// <summary>
        /// Shared scope stores one value for every user of the page. WebBrowsable(false) keeps each
        /// property out of the default editor.
        /// </summary>
        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string LicenseKey
        {
            get { return _LicenseKey; }
            set { _LicenseKey = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string InstallDate
        {
            get { return _InstallDate; }
            set { _InstallDate = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string ExtraCssUrl
        {
            get { return _ExtraCssUrl; }
            set { _ExtraCssUrl = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string ExtraCssInline
        {
            get { return _ExtraCssInline; }
            set { _ExtraCssInline = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public bool DisableJQueryLoading
        {
            get { return _DisableJQueryLoading; }
            set { _DisableJQueryLoading = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public int GoalAmount
        {
            get { return _GoalAmount; }
            set { _GoalAmount = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public int CurrentAmount
        {
            get { return _CurrentAmount; }
            set { _CurrentAmount = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string HeaderText
        {
            get { return _HeaderText; }
            set { _HeaderText = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string BottomText
        {
            get { return _BottomText; }
            set { _BottomText = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string MyFontColor
        {
            get { return _MyFontColor; }
            set { _MyFontColor = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string MyBackgroundColor
        {
            get { return _MyBackgroundColor; }
            set { _MyBackgroundColor = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public int MercuryColor
        {
            get { return _MercuryColor; }
            set { _MercuryColor = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public int AnimationTime
        {
            get { return _AnimationTime; }
            set { _AnimationTime = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string NumberPrefix
        {
            get { return _NumberPrefix; }
            set { _NumberPrefix = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string NumberSuffix
        {
            get { return _NumberSuffix; }
            set { _NumberSuffix = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public int TickMarkSegmentCount
        {
            get { return _TickMarkSegmentCount; }
            set { _TickMarkSegmentCount = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public int WidthOfNumbers
        {
            get { return _WidthOfNumbers; }
            set { _WidthOfNumbers = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public bool UseBig
        {
            get { return _UseBig; }
            set { _UseBig = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string QueryWebUrl
        {
            get { return _QueryWebUrl; }
            set { _QueryWebUrl = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string QueryListname
        {
            get { return _QueryListname; }
            set { _QueryListname = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string QueryViewFieldGoalAmount
        {
            get { return _QueryViewFieldGoalAmount; }
            set { _QueryViewFieldGoalAmount = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string QueryViewFieldCurAmount
        {
            get { return _QueryViewFieldCurAmount; }
            set { _QueryViewFieldCurAmount = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string QueryViewFieldHeader
        {
            get { return _QueryViewFieldHeader; }
            set { _QueryViewFieldHeader = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public string QueryViewFieldFooter
        {
            get { return _QueryViewFieldFooter; }
            set { _QueryViewFieldFooter = value; }
        }

        [Personalizable(PersonalizationScope.Shared), WebBrowsable(false)]
        public int AmountDivisor
        {
            get { return _AmountDivisor; }
            set { _AmountDivisor = value; }
        }
        #endregion

        #region page events
        /// <summary>
        /// The order of these calls does not set the output order: the control tree places the CSS,
        /// the scripts, the alerts, the container and the version marker, in that order.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadCss();
            LoadJs();
            LoadMainContainer();

            if (!ALTEVEL.classes.GenUtil.IsNull(gs_licenseAlert))
                CreateJsAlert("Goal Thermometer Web Part: " + gs_licenseAlert);

            // Hidden marker in the page that holds the version string.
            litVersion.Text = String.Format("<div style='display: none;'>AEGT_VERSION_NUMBER: {0}</div>", "1.5");
        }
        #endregion

        /// <summary>
        /// This builds the container markup whose aegt-attr-* attributes carry every setting to the
        /// client scripts. Attribute names must match what those scripts read. Each @{...} token has
        /// one Replace call, which replaces all of its occurrences.
        /// </summary>
        private void LoadMainContainer()
        {
            // Cleared first, so the literal ends up holding only the container built below.
            litMainContainer.Text = "";

            // Numeric and query settings sit in single-quoted attributes, while messages and
            // colours sit in double-quoted ones. The text replaced into each attribute has to
            // respect its quote style.
            string sTmp = "\r\n" +
                "                <div id='@{dividL1}' \r\n" +
                "                    class='goal-thermometer-container' \r\n" +
                "                    aegt-attr-wpid='@{wpid}' \r\n" +
                "                    aegt-attr-goalamount='@{goalamount}' \r\n" +
                "                    aegt-attr-currentamount='@{currentamount}' \r\n" +
                "                    aegt-attr-animationtime='@{animationtime}'\r\n" +
                "                    aegt-attr-numberprefix='@{numberprefix}'\r\n" +
                "                    aegt-attr-numbersuffix='@{numbersuffix}'\r\n" +
                "                    aegt-attr-tickmarksegmentcount='@{tickmarksegmentcount}'\r\n" +
                "                    aegt-attr-widthofnumbers='@{widthofnumbers}'\r\n" +
                "                    aegt-attr-usebig='@{usebig}'\r\n" +
                "                    aegt-attr-headermsg=\"@{headermsg}\"\r\n" +
                "                    aegt-attr-footermsg=\"@{footermsg}\"\r\n" +
                "\r\n" +
                "                    aegt-attr-fontcolor=\"@{fontcolor}\"\r\n" +
                "                    aegt-attr-bgcolor=\"@{bgcolor}\"\r\n" +
                "                    aegt-attr-mcolor=\"@{mcolor}\"\r\n" +
                "\r\n" +
                "                    aegt-attr-queryweburl='@{queryweburl}'\r\n" +
                "                    aegt-attr-querylistname='@{querylistname}'\r\n" +
                "                    aegt-attr-queryviewfieldgoalamount='@{queryviewfieldgoalamount}'\r\n" +
                "                    aegt-attr-queryviewfieldcuramount='@{queryviewfieldcuramount}'\r\n" +
                "                    aegt-attr-queryviewfieldheader='@{queryviewfieldheader}'\r\n" +
                "                    aegt-attr-queryviewfieldfooter='@{queryviewfieldfooter}'\r\n" +
                "                    aegt-attr-amountdivisor='@{amountdivisor}' >\r\n" +
                "                        @{header}\r\n" +
                "\t                    <div id='@{dividL2}' class='goal-thermometer'></div>\r\n" +
                "                        @{footer}\r\n" +
                "                </div>";

            // Both div IDs end with the web part ID, so several thermometers on one page stay
            // distinct; an ID of "g_1" gives div_aegt_l0_g_1 and div_aegt_l1_g_1.
            sTmp = sTmp.Replace("@{dividL1}", "div_aegt_l0_" + this.ID);
            sTmp = sTmp.Replace("@{dividL2}", "div_aegt_l1_" + this.ID);

            //ASSIGN_WPID !!!!
            sTmp = sTmp.Replace("@{wpid}", this.ID);

            // Integers are written with ToString, so a negative amount such as -5 arrives as "-5".
            sTmp = sTmp.Replace("@{goalamount}", GoalAmount.ToString());
            sTmp = sTmp.Replace("@{currentamount}", CurrentAmount.ToString());

            sTmp = sTmp.Replace("@{animationtime}", AnimationTime.ToString());
            // Prefix and suffix are HTML-encoded; the default "$" passes through unchanged.
            sTmp = sTmp.Replace("@{numberprefix}",  HttpUtility.HtmlEncode(NumberPrefix));
            sTmp = sTmp.Replace("@{numbersuffix}",  HttpUtility.HtmlEncode(NumberSuffix));

            sTmp = sTmp.Replace("@{tickmarksegmentcount}",  TickMarkSegmentCount.ToString());
            sTmp = sTmp.Replace("@{widthofnumbers}",        WidthOfNumbers.ToString());
            // Boolean flattened to "1" or "0" for the client script.
            sTmp = sTmp.Replace("@{usebig}",                UseBig ? "1" : "0");

            // Header and footer blocks are always emitted. When GenUtil.IsNull reports the text
            // empty, the block gets display: none instead of being dropped, and its text is
            // HTML-encoded inside a span.
            sTmp = sTmp.Replace("@{header}", "<div class='goal_therm_header' style='display: " + (ALTEVEL.classes.GenUtil.IsNull(HeaderText) ? "none" : "block") + ";'><span>" + HttpUtility.HtmlEncode(HeaderText) + "</span></div>");
            sTmp = sTmp.Replace("@{footer}", "<div class='goal_therm_footer' style='display: " + (ALTEVEL.classes.GenUtil.IsNull(BottomText) ? "none" : "block") + ";'><span>" + HttpUtility.HtmlEncode(BottomText) + "</span></div>");

            // HtmlEncode escapes double quotes, but these attributes are double-quoted. Quotes are
            // turned into single quotes first, so the text reaches the script as plain single
            // quotes rather than &quot; entities.
            sTmp = sTmp.Replace("@{headermsg}", HttpUtility.HtmlEncode(HeaderText.Replace("\"", "'")));
            sTmp = sTmp.Replace("@{footermsg}", HttpUtility.HtmlEncode(BottomText.Replace("\"", "'")));

            // Colours get the same quote swap and encoding as the messages, since these attributes
            // are also double-quoted.
            sTmp = sTmp.Replace("@{fontcolor}", HttpUtility.HtmlEncode(MyFontColor.Replace("\"", "'")));
            sTmp = sTmp.Replace("@{bgcolor}", HttpUtility.HtmlEncode(MyBackgroundColor.Replace("\"", "'")));

            sTmp = sTmp.Replace("@{mcolor}", MercuryColor.ToString());

            // Query settings are encoded but keep their double quotes, which is enough inside
            // these single-quoted attributes.
            sTmp = sTmp.Replace("@{queryweburl}", HttpUtility.HtmlEncode(QueryWebUrl));
            sTmp = sTmp.Replace("@{querylistname}", HttpUtility.HtmlEncode(QueryListname));
            sTmp = sTmp.Replace("@{queryviewfieldgoalamount}", HttpUtility.HtmlEncode(QueryViewFieldGoalAmount));
            sTmp = sTmp.Replace("@{queryviewfieldcuramount}", HttpUtility.HtmlEncode(QueryViewFieldCurAmount));
            sTmp = sTmp.Replace("@{queryviewfieldheader}", HttpUtility.HtmlEncode(QueryViewFieldHeader));
            sTmp = sTmp.Replace("@{queryviewfieldfooter}", HttpUtility.HtmlEncode(QueryViewFieldFooter));
            sTmp = sTmp.Replace("@{amountdivisor}", AmountDivisor.ToString());

            // Assigned once, after every token has been replaced.
            litMainContainer.Text = sTmp;
        }

        /// <summary>
        /// Each script tag is appended on its own line after the literal is cleared. Paths are
        /// relative and joined with SPUtility.ConcatUrls, which puts a single slash between the
        /// parts.
        /// </summary>
        private void LoadJs()
        {
            litContentJs.Text = "";

            if (!DisableJQueryLoading)
            { 
                litContentJs.Text += ALTEVEL.classes.GenUtil.PathHelper.AddJsScript(SPUtility.ConcatUrls("Lists/AEGoalThermometerAssets", "js/jquery.min.js"), false) + Environment.NewLine;
            }

            // jQuery.noConflict hands the $ name back to any other library on the page. It is
            // emitted only right after jQuery is loaded here.
            if (!DisableJQueryLoading)
                litContentJs.Text += String.Format("<script type='text/javascript'>jQuery.noConflict();</script>");

            // The order matters. The utility and thermometer scripts load before app.js, which
            // draws the containers with them.
            litContentJs.Text += ALTEVEL.classes.GenUtil.PathHelper.AddJsScript(SPUtility.ConcatUrls("Lists/AEGoalThermometerAssets", "v12/js/banderUtil.js"), false) + Environment.NewLine;
            litContentJs.Text += ALTEVEL.classes.GenUtil.PathHelper.AddJsScript(SPUtility.ConcatUrls("Lists/AEGoalThermometerAssets", "v12/js/goal-thermometer.js"), false) + Environment.NewLine;
            litContentJs.Text += ALTEVEL.classes.GenUtil.PathHelper.AddJsScript(SPUtility.ConcatUrls("Lists/AEGoalThermometerAssets", "v15/app.js"), false) + Environment.NewLine;
        }

        /// <summary>
        /// The built-in stylesheets come first and the user's extra CSS comes after them, so the
        /// extra rules appear later in the page and win ties of equal specificity.
        /// </summary>
        private void LoadCss()
        {
            litContentCss.Text = "";

            // COMMON CONFIG 
            litContentCss.Text += ALTEVEL.classes.GenUtil.PathHelper.AddCssLink(SPUtility.ConcatUrls("Lists/AEGoalThermometerAssets", "css/goal-thermometer.css"), false) + Environment.NewLine;
            litContentCss.Text += ALTEVEL.classes.GenUtil.PathHelper.AddCssLink(SPUtility.ConcatUrls("Lists/AEGoalThermometerAssets", "css/app.css"), false) + Environment.NewLine;
            
            if (!ALTEVEL.classes.GenUtil.IsNull(ExtraCssUrl)) litContentCss.Text += ALTEVEL.classes.GenUtil.PathHelper.AddCssLink(ExtraCssUrl, true) + Environment.NewLine;
            // Every "</" in the inline CSS becomes "<\/", so text such as "</style>" cannot close
            // the style element early.
            if (!ALTEVEL.classes.GenUtil.IsNull(ExtraCssInline)) litContentCss.Text += String.Format("\r\n                    <style type=\"text/css\">\r\n                        {0}\r\n                    </style>", ExtraCssInline.Replace("</", "<\\/")) + Environment.NewLine;
        }
        
        /// <summary>
        /// The script is appended with +=, so several alerts in one request each get their own
        /// script. Double quotes become single quotes so the message cannot end the JavaScript
        /// string. The doubled braces are String.Format escapes, and the alert fires after 500 ms.
        /// </summary>
        private void CreateJsAlert(string msg)
        {
            this.litJsAlerts.Text += String.Format("<script type=\"text/javascript\"> setTimeout(function(){{ alert(\"{0}\"); }}, 500); </script>", 
                ALTEVEL.classes.GenUtil.SafeTrim(msg).Replace("\"", "'")
                );
        }

        /// <summary>
        /// Results go only into gs_licenseInfo and gs_licenseAlert. Each error path sets the alert
        /// and returns at once, so it skips the later steps.
        /// </summary>
        public void ValidateLicenseInfo()
        {
            // Both fields are reset, so a repeat call reports only its own result.
            gs_licenseAlert = "";
            gs_licenseInfo = "";
            
            // First use: the install time is stamped when GenUtil.IsNull reports InstallDate
            // empty.
            if (ALTEVEL.classes.GenUtil.IsNull(InstallDate))
            {
                try
                {

                    bool bInWpManager = false;

                    // Any exception here, including one from this lookup, is caught below and
                    // reported as a licence init error.
                    System.Web.UI.WebControls.WebParts.WebPartManager wpm =
                        System.Web.UI.WebControls.WebParts.WebPartManager.GetCurrentWebPartManager(this.Page);


                    if (wpm != null)
                    {
                        bInWpManager = true;
                    }

                    // The current local time is stamped with a 24-hour clock, so a time of
                    // 14:05:09 gives a stamp ending in "140509".
                    InstallDate = DateTime.Now.ToString("yyyyMMddHHmmss");

                    // The new InstallDate is marked for saving only when a WebPartManager is
                    // present on the page.
                    if (bInWpManager)
                        SetPersonalizationDirty();

                }
                catch (Exception exGIE)
                {
                    this.gs_licenseAlert = "License init error: " + exGIE.Message;
                    return;
                }
            }


            // The key is looked up in this order: the LicenseKey property, then the trimmed "AEGT"
            // app setting, then the trimmed "AEWB" app setting.
            string amxLicenseKey = LicenseKey;
            if (ALTEVEL.classes.GenUtil.IsNull(amxLicenseKey)) amxLicenseKey = ALTEVEL.classes.GenUtil.SafeTrim(System.Configuration.ConfigurationManager.AppSettings["AEGT"]);
            if (ALTEVEL.classes.GenUtil.IsNull(amxLicenseKey)) amxLicenseKey = ALTEVEL.classes.GenUtil.SafeTrim(System.Configuration.ConfigurationManager.AppSettings["AEWB"]);
            


            if (ALTEVEL.classes.GenUtil.IsNull(amxLicenseKey))
            {
                try
                {
                    // InstallDate is written with the "HH" 24-hour pattern, so the install time
                    // is read back as it was stamped. A value that does not match the pattern
                    // throws and lands in the catch below.
                    TimeSpan oTimeSpan = DateTime.Now - DateTime.ParseExact(InstallDate, "yyyyMMddHHmmss", null);
                    // Days counts whole elapsed days. After 30 days and 23 hours Days is 30, so
                    // the copy is still valid with "0 days left"; at 31 days the expiry alert is
                    // set.
                    if (oTimeSpan.Days > 30)
                    {
                        this.gs_licenseAlert = "30 day Evaluation period has expired!";
                        return;
                    }
                    else
                    {
                        // For example, 12 elapsed days reports "18 days left".
                        this.gs_licenseInfo = "30 day Evaluation period: " + (30 - oTimeSpan.Days) + " days left.";
                    }
                        
                }
                catch (Exception exDate)
                {
                    this.gs_licenseAlert = "License eval check error: " + exDate.Message;
                    return;
                }
            }
            else
            { 
                // A key equal to the fixed master value is accepted without any parsing.
                if (ALTEVEL.classes.GenUtil.IsEqual(amxLicenseKey, "YOUR_MASTER_LICENSE_KEY")) this.gs_licenseInfo = "Product Licensed.";
                else
                {
                    try
                    {
                        // The key is split on '-'. Too few segments or a segment that is not an
                        // integer throws, and the catch reports "exception".
                        string[] sLicSegs = amxLicenseKey.Split('-');
                        // Only two shapes are accepted: a first segment of "AEGT" with a second
                        // segment of "2" or "3", or a first segment of "AEWB". Any other shape
                        // reports "format".
                        if ((sLicSegs[0] == "AEGT" && (sLicSegs[1] == "2" || sLicSegs[1] == "3")) || sLicSegs[0] == "AEWB")
                        {
                            int iAppIndex = int.Parse(sLicSegs[2]);
                            int iEvalIndex = int.Parse(sLicSegs[3]);
                            int iEvalOrPerp = int.Parse(sLicSegs[4]);
                            // Characters 3 and 4 of the first segment are taken as char codes
                            // minus 64. For "AEGT" that is 'G' = 7 and 'T' = 20, giving 7 * 1000 +
                            // 20 = 7020; "AEWB" gives 23002.
                            int iKeyIndex = (sLicSegs[0][2] - 64) * 1000 + (sLicSegs[0][3] - 64);
                            int iCheckIndex = (iAppIndex + iEvalIndex + iEvalOrPerp + iKeyIndex) % 999;
                            // For AEWB keys the earlier value is replaced by a sum of two segments
                            // modulo 99.
                            if (sLicSegs[0] == "AEWB") iCheckIndex = (iAppIndex + iEvalIndex) % 99;

                            // Today is measured as a whole-day count from a fixed start date. The
                            // fourth segment (iEvalIndex) is compared against that count.
                            DateTime dtStart = new DateTime(1951, 10, 17);
                            TimeSpan oTimeSpan = DateTime.Now - dtStart;
                            int iTotalDaysFromStart = oTimeSpan.Days;

                            // The key stays valid while the elapsed count is at most iEvalIndex.
                            // For example, an iEvalIndex of 30000 with 29990 days elapsed passes.
                            if (iTotalDaysFromStart <= iEvalIndex)
                            {
                                // A fifth segment of 11 selects the evaluation message with the
                                // days remaining; in the example above that is 30000 - 29990 = 10.
                                // Any other value reports the product as licensed.
                                if (iEvalOrPerp == 11)
                                {
                                    this.gs_licenseInfo = "Evaluation copy:" + (iEvalIndex - iTotalDaysFromStart) + " days left.";
                                }
                                else
                                {
                                    this.gs_licenseInfo = "Product Licensed.";
                                }
                            }
                            else
                            {
                                // Once the count passes iEvalIndex, the alert is set whatever the
                                // fifth segment holds.
                                this.gs_licenseAlert = "Trial License has expired!";
                            }
                        }
                        else this.gs_licenseAlert = "Invalid License Key: format.";
                    }
                    catch (Exception)
                    {
                        // Reached when the key has too few segments or a segment fails int.Parse.
                        this.gs_licenseAlert = "Invalid License Key: exception.";
                    }
                }
            }
        }
    }
}
