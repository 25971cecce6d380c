/*
 * Builds the SharePoint editor pane for a goal thermometer web part and moves its settings between
 * the pane and the part. OnInit creates the inputs once and adds them between literal HTML
 * fragments, so the order of Controls.Add calls is the order on the page. It also reads licence
 * messages from the part being edited to build a footer. SyncChanges copies the part's property
 * values into the inputs, and ApplyChanges copies them back after trimming text and converting
 * numbers. Both rely on the fields assigned in OnInit, and the mercury colour moves in both
 * directions as the integer of a WPColors member.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using AEGoalThermometer.AEGoalThermometerWebPart;

namespace ALTEVEL.classes
{
    /// <summary>
    /// Edits one AEGoalThermometerWebPart supplied by the web part framework as WebPartToEdit. Each
    /// method casts WebPartToEdit to that type, so editing a part of any other type makes the cast
    /// throw InvalidCastException.
    /// </summary>
    internal class AEGoalThermometerEditorPart : EditorPart
    {
        /// <summary>
        /// Builds the whole pane in one pass, and most settings follow the same pattern. First the
        /// input is created and given a CSS class. Then the method emits an outer div, a label div
        /// whose [?] link calls a client-side tooltip function, an inner div holding the input, and
        /// the closing tags. Because the inputs are created here and not later, SyncChanges and
        /// ApplyChanges find them already assigned.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The outer wrapper opened here is closed by the last Controls.Add in this method.
            // Everything between, the licence footer included, renders inside it.
            Controls.Add(new LiteralControl(String.Format(@"<div class=""aegt_editorpart_container"">")));

            // The licence key box. ApplyChanges stores its trimmed text in LicenseKey, and
            // SyncChanges shows LicenseKey here unchanged.
            _tbLicenseKey = new TextBox();
            _tbLicenseKey.CssClass = "aegt_tbLicenseKey";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            // The [?] link passes a title and a tip variable to
            // aeGoalThermometer.globals.fn_show_wptooltip. The tooltip only works when that script
            // object and the tip variable exist on the page that hosts the pane.
            Controls.Add(new LiteralControl(String.Format(@"  <div>License Key: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('License Key', aeGoalThermometer.globals.tip_lickey);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbLicenseKey);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // Goal and current amounts are typed as free text. ApplyChanges turns them into
            // numbers with GenUtil.SafeToNum, and SyncChanges writes them back with ToString.
            _tbGoalAmount = new TextBox();
            _tbGoalAmount.CssClass = "aegt_tbGoalAmount";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Goal Amount: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Goal Amount', aeGoalThermometer.globals.tip_goalamount);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbGoalAmount);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            _tbCurrentAmount = new TextBox();
            _tbCurrentAmount.CssClass = "aegt_tbCurrentAmount";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Current Amount: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Current Amount', aeGoalThermometer.globals.tip_currentamount);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbCurrentAmount);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // The divisor is marked optional in its label. It is the last value stored by
            // ApplyChanges and the last one loaded by SyncChanges.
            _tbAmountDivisor = new TextBox();
            _tbAmountDivisor.CssClass = "aegt_tbAmountDivisor";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Amount Divisor (optional): <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Amount Divisor', aeGoalThermometer.globals.tip_amountdivisor);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbAmountDivisor);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // Header and bottom text are optional and stored trimmed. An empty box saves an empty
            // string, not a missing value.
            _tbHeaderText = new TextBox();
            _tbHeaderText.CssClass = "aegt_tbHeaderText";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Header Text (optional): <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Header Text', aeGoalThermometer.globals.tip_headertext);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbHeaderText);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            _tbBottomText = new TextBox();
            _tbBottomText.CssClass = "aegt_tbBottomText";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Bottom Text (optional): <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Bottom Text', aeGoalThermometer.globals.tip_bottomtext);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbBottomText);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // Font and background colours are plain text boxes. Whatever string is typed is stored
            // after trimming, and its colour format is not checked here.
            _tbMyFontColor = new TextBox();
            _tbMyFontColor.CssClass = "aegt_tbMyFontColor";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Font Color: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Font Color', aeGoalThermometer.globals.tip_fontcolor);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbMyFontColor);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            _tbMyBackgroundColor = new TextBox();
            _tbMyBackgroundColor.CssClass = "aegt_tbMyBackgroundColor";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Background Color: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Background Color', aeGoalThermometer.globals.tip_backgroundcolor);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbMyBackgroundColor);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // Items follow the WPColors declaration order, with the member name as the visible
            // text and its integer as the value, so red carries "0" and pink carries "11".
            // ApplyChanges parses the selected value back to an int, and SyncChanges selects by
            // the stored int. The list and the enum must therefore keep the same members for a
            // saved colour to come back as the same item.
            _ddlMercuryColors = new DropDownList();
            _ddlMercuryColors.CssClass = "msw_ddlMercuryColors";
            _ddlMercuryColors.Items.Add(new ListItem(WPColors.red.ToString(), ((int)WPColors.red).ToString()));
            _ddlMercuryColors.Items.Add(new ListItem(WPColors.ocean.ToString(), ((int)WPColors.ocean).ToString()));
            _ddlMercuryColors.Items.Add(new ListItem(WPColors.sky.ToString(), ((int)WPColors.sky).ToString()));
            _ddlMercuryColors.Items.Add(new ListItem(WPColors.grass.ToString(), ((int)WPColors.grass).ToString()));
            _ddlMercuryColors.Items.Add(new ListItem(WPColors.lime.ToString(), ((int)WPColors.lime).ToString()));
            _ddlMercuryColors.Items.Add(new ListItem(WPColors.orange.ToString(), ((int)WPColors.orange).ToString()));
            _ddlMercuryColors.Items.Add(new ListItem(WPColors.peach.ToString(), ((int)WPColors.peach).ToString()));
            _ddlMercuryColors.Items.Add(new ListItem(WPColors.lemon.ToString(), ((int)WPColors.lemon).ToString()));
            _ddlMercuryColors.Items.Add(new ListItem(WPColors.teal.ToString(), ((int)WPColors.teal).ToString()));
            _ddlMercuryColors.Items.Add(new ListItem(WPColors.velvet.ToString(), ((int)WPColors.velvet).ToString()));
            _ddlMercuryColors.Items.Add(new ListItem(WPColors.violet.ToString(), ((int)WPColors.violet).ToString()));
            _ddlMercuryColors.Items.Add(new ListItem(WPColors.pink.ToString(), ((int)WPColors.pink).ToString()));

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Mercury Color: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Mercury Color', aeGoalThermometer.globals.tip_mercurycolor);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_ddlMercuryColors);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // Animation time, tick mark segment count and width of numbers are all numeric
            // settings. Like the amounts, they go through SafeToNum on save and ToString on load.
            _tbAnimationTime = new TextBox();
            _tbAnimationTime.CssClass = "aegt_tbAnimationTime";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Animation Time: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Animation Time', aeGoalThermometer.globals.tip_animationtime);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbAnimationTime);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // Prefix and suffix are stored trimmed. A space meant to separate a symbol from the
            // number, as in "$ ", is removed on save and stored as "$".
            _tbNumberPrefix = new TextBox();
            _tbNumberPrefix.CssClass = "aegt_tbNumberPrefix";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Number Prefix (optional): <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Number Prefix', aeGoalThermometer.globals.tip_numberprefix);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbNumberPrefix);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            _tbNumberSuffix = new TextBox();
            _tbNumberSuffix.CssClass = "aegt_tbNumberSuffix";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Number Suffix (optional): <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Number Suffix', aeGoalThermometer.globals.tip_numbersuffix);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbNumberSuffix);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            _tbTickMarkSegmentCount = new TextBox();
            _tbTickMarkSegmentCount.CssClass = "aegt_tbTickMarkSegmentCount";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Tick Mark Segment Count: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Tick Mark Segment Count', aeGoalThermometer.globals.tip_tickmarksegmentcount);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbTickMarkSegmentCount);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            _tbWidthOfNumbers = new TextBox();
            _tbWidthOfNumbers.CssClass = "aegt_tbWidthOfNumbers";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Width Of Numbers: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Width Of Numbers', aeGoalThermometer.globals.tip_widthofnumbers);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbWidthOfNumbers);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // Check boxes use a different layout. The label text, the box and the [?] link share
            // one div, and the shared aegt_editor_cb class is added next to the field's own class.
            _cbUseBig = new CheckBox();
            _cbUseBig.CssClass = "aegt_cbUseBig aegt_editor_cb";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"<div>Use Large Thermometer:")));
            Controls.Add(_cbUseBig);
            Controls.Add(new LiteralControl(String.Format(@"<a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Use Large Thermometer', aeGoalThermometer.globals.tip_uselargethermometer);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            _tbExtraCssUrl = new TextBox();
            _tbExtraCssUrl.CssClass = "aegt_tbExtraCssUrl";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Extra Css Url: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Extra Css Url', aeGoalThermometer.globals.tip_extracssurl);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbExtraCssUrl);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // The inline CSS box is the only multi-line input, eight rows high. Its text is
            // trimmed on save like the single-line boxes, so any leading and trailing whitespace
            // in the CSS is dropped.
            _tbExtraCssInline = new TextBox();
            _tbExtraCssInline.TextMode = TextBoxMode.MultiLine;
            _tbExtraCssInline.Rows = 8;
            _tbExtraCssInline.CssClass = "aegt_tbExtraCssInline";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Extra Css Inline: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Extra Css Inline', aeGoalThermometer.globals.tip_extracssinline);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbExtraCssInline);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // ApplyChanges stores this box's state in DisableJQueryLoading: ticked saves true and
            // cleared saves false.
            _cbDisableJQueryLoading = new CheckBox();
            _cbDisableJQueryLoading.CssClass = "aegt_cbDisableJQueryLoading aegt_editor_cb";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"<div>Disable jQuery Loading:")));
            Controls.Add(_cbDisableJQueryLoading);
            Controls.Add(new LiteralControl(String.Format(@"<a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Disable jQuery Loading', aeGoalThermometer.globals.tip_disablejqueryloading);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // The heading and the div opened after it group the five list query settings. That div
            // is closed right after the footer text field and before the licence footer begins.
            Controls.Add(new LiteralControl(String.Format(@"<h3 class='aegt_advprops'>Get Values from a List</h3>")));
            Controls.Add(new LiteralControl(String.Format(@"<div class='aegt_advprops'>")));

            // The label asks for a server relative web URL. ApplyChanges stores the trimmed text
            // in QueryWebUrl as a string, without checking its form.
            _tbQueryWebUrl = new TextBox();
            _tbQueryWebUrl.CssClass = "aegt_tbQueryWebUrl";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>Server Relative Web Url: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Server Relative Web Url', aeGoalThermometer.globals.tip_serverrelativeweburl);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbQueryWebUrl);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            _tbQueryListname = new TextBox();
            _tbQueryListname.CssClass = "aegt_tbQueryListname";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>List Name: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('Query List Name', aeGoalThermometer.globals.tip_querylistname);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbQueryListname);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // The view field names for goal, current amount, header and footer are all stored
            // trimmed. Each one is loaded back into its box by SyncChanges.
            _tbQueryViewFieldGoalAmount = new TextBox();
            _tbQueryViewFieldGoalAmount.CssClass = "aegt_tbQueryViewFieldGoalAmount";
            
            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>View Field Goal Amount: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('View Field Goal Amount', aeGoalThermometer.globals.tip_viewfieldgoalamount);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbQueryViewFieldGoalAmount);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            _tbQueryViewFieldCurAmount = new TextBox();
            _tbQueryViewFieldCurAmount.CssClass = "aegt_tbQueryViewFieldCurAmount";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>View Field Current Amount: <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('View Field Current Amount', aeGoalThermometer.globals.tip_viewfieldcurrentamount);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbQueryViewFieldCurAmount);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            _tbQueryViewFieldHeader = new TextBox();
            _tbQueryViewFieldHeader.CssClass = "aegt_tbQueryViewFieldHeader";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>View Field Header Text (optional): <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('View Field Header Text (optional)', aeGoalThermometer.globals.tip_viewfieldheadertext);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbQueryViewFieldHeader);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            _tbQueryViewFieldFooter = new TextBox();
            _tbQueryViewFieldFooter.CssClass = "aegt_tbQueryViewFieldFooter";

            Controls.Add(new LiteralControl(String.Format(@"<div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>View Field Footer Text (optional): <a href=""javascript:aeGoalThermometer.globals.fn_show_wptooltip('View Field Footer Text (optional)', aeGoalThermometer.globals.tip_viewfieldfootertext);"">[?]</a></div>")));
            Controls.Add(new LiteralControl(String.Format(@"  <div>")));
            Controls.Add(_tbQueryViewFieldFooter);
            Controls.Add(new LiteralControl(String.Format(@"  </div>")));
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            // Closes the list settings group opened under the heading.
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            #region License Status

            // The part is read during OnInit, so WebPartToEdit must already be set by this stage;
            // if it were null, the first gs_ field access below would throw. The licence strings
            // are read only once here, so a later change to them in the same request does not
            // reach the footer.
            AEGoalThermometerWebPart wp = (AEGoalThermometerWebPart)WebPartToEdit;

            Controls.Add(new LiteralControl(String.Format(@"<div class=""aegt_editorpart_footer"">")));
            // The notice takes the year from the server clock on each render, so it is never a
            // fixed value.
            Controls.Add(new LiteralControl(String.Format(@"  <div>&copy; {0} <a href='http://www.torvatec.example/sharepoint' target='_blank' title='Torvatec Engineering Sharepoint Homepage'>TORVATEC ENGINEERING AG</a></div>", DateTime.Now.Year.ToString())));
            // The version text is a fixed argument of the format call. It is not read from the
            // assembly.
            Controls.Add(new LiteralControl(String.Format(@"  <div>AEGoalThermometer Web Part v{0}</div>", "1.5")));
            // A licence line is rendered only when its message is not empty. When both info and
            // alert are empty, the footer shows just the notice and the version.
            if (!GenUtil.IsNull(wp.gs_licenseInfo)) { Controls.Add(new LiteralControl(String.Format(@"  <div class=""aegt_editorpart_licinfo"">{0}</div>", wp.gs_licenseInfo))); }
            if (!GenUtil.IsNull(wp.gs_licenseAlert)) { Controls.Add(new LiteralControl(String.Format(@"  <div class=""aegt_editorpart_licalert"">{0}</div>", wp.gs_licenseAlert))); }
            // Closes the footer. The next closing div ends the outer container opened at the start
            // of the method.
            Controls.Add(new LiteralControl(String.Format(@"</div>")));

            #endregion License Status

            Controls.Add(new LiteralControl(String.Format(@"</div>")));
        }

        /// <summary>
        /// Called by the editor framework to push the pane's values into the part. Every shown
        /// setting is overwritten on each call, blank ones included, so clearing a box stores an
        /// empty string or whatever SafeToNum returns for empty text. The method reports success
        /// with true on every path; a conversion that fails leaves as an exception, not as a false
        /// result.
        /// </summary>
        public override bool ApplyChanges()
        {
            // This class does not override CreateChildControls, so the inputs read below are the
            // ones built in OnInit for this request.
            EnsureChildControls();

            AEGoalThermometerWebPart wp = (AEGoalThermometerWebPart)WebPartToEdit;

            // Text settings are trimmed before saving, so "  Goal  " is stored as "Goal".
            wp.LicenseKey = _tbLicenseKey.Text.Trim();
            wp.ExtraCssUrl = _tbExtraCssUrl.Text.Trim();
            wp.ExtraCssInline = _tbExtraCssInline.Text.Trim();

            // Numeric fields pass the raw text to GenUtil.SafeToNum, without the Trim used for
            // strings. What SafeToNum returns for blank or non-numeric text decides what the part
            // stores.
            wp.GoalAmount = GenUtil.SafeToNum(_tbGoalAmount.Text);
            wp.CurrentAmount = GenUtil.SafeToNum(_tbCurrentAmount.Text);
            wp.HeaderText = _tbHeaderText.Text.Trim();
            wp.BottomText = _tbBottomText.Text.Trim();
            wp.MyFontColor = _tbMyFontColor.Text.Trim();
            wp.MyBackgroundColor = _tbMyBackgroundColor.Text.Trim();
            // SelectedValue is the integer string of a WPColors member, such as "7" for lemon, so
            // Convert.ToInt32 gives that member's number.
            wp.MercuryColor = Convert.ToInt32(_ddlMercuryColors.SelectedValue);
            wp.AnimationTime = GenUtil.SafeToNum(_tbAnimationTime.Text);
            wp.NumberPrefix = _tbNumberPrefix.Text.Trim();
            wp.NumberSuffix = _tbNumberSuffix.Text.Trim();
            wp.TickMarkSegmentCount = GenUtil.SafeToNum(_tbTickMarkSegmentCount.Text);
            wp.WidthOfNumbers = GenUtil.SafeToNum(_tbWidthOfNumbers.Text);
            // Check boxes map straight to booleans, with no conversion step.
            wp.UseBig = _cbUseBig.Checked;
            wp.DisableJQueryLoading = _cbDisableJQueryLoading.Checked;

            // The list query settings are saved as trimmed strings in the same order as they
            // appear in the pane.
            wp.QueryWebUrl = _tbQueryWebUrl.Text.Trim();
            wp.QueryListname = _tbQueryListname.Text.Trim();
            wp.QueryViewFieldGoalAmount = _tbQueryViewFieldGoalAmount.Text.Trim();
            wp.QueryViewFieldCurAmount = _tbQueryViewFieldCurAmount.Text.Trim();
            wp.QueryViewFieldHeader = _tbQueryViewFieldHeader.Text.Trim();
            wp.QueryViewFieldFooter = _tbQueryViewFieldFooter.Text.Trim();
            
            // The divisor is assigned after every other setting, through SafeToNum like the other
            // numbers.
            wp.AmountDivisor = GenUtil.SafeToNum(_tbAmountDivisor.Text);

            return true;
        }

        /// <summary>
        /// Called by the framework to load the part's current values into the pane. Each assignment
        /// mirrors one in ApplyChanges, so a string without surrounding whitespace that is loaded
        /// and then saved unedited comes back the same.
        /// </summary>
        public override void SyncChanges()
        {
            EnsureChildControls();

            AEGoalThermometerWebPart wp = (AEGoalThermometerWebPart)WebPartToEdit;

            // String properties go into the boxes as they are. A null value shows as an empty box
            // and is saved back as an empty string.
            _tbLicenseKey.Text = wp.LicenseKey;
            _tbExtraCssUrl.Text = wp.ExtraCssUrl;
            _tbExtraCssInline.Text = wp.ExtraCssInline;

            // Numbers are shown through ToString, so each box holds the part's current text form
            // of the number. SafeToNum must be able to read that form back on the next save.
            _tbGoalAmount.Text = wp.GoalAmount.ToString();
            _tbCurrentAmount.Text = wp.CurrentAmount.ToString();
            _tbHeaderText.Text = wp.HeaderText;
            _tbBottomText.Text = wp.BottomText;
            _tbMyFontColor.Text = wp.MyFontColor;
            _tbMyBackgroundColor.Text = wp.MyBackgroundColor;
            // The stored int becomes the same string the list uses as its values, so MercuryColor
            // 3 selects grass. Only 0 to 11 match an item, and DropDownList rejects a value it
            // does not contain.
            _ddlMercuryColors.SelectedValue = wp.MercuryColor.ToString();
            _tbAnimationTime.Text = wp.AnimationTime.ToString();
            _tbNumberPrefix.Text = wp.NumberPrefix;
            _tbNumberSuffix.Text = wp.NumberSuffix;
            _tbTickMarkSegmentCount.Text = wp.TickMarkSegmentCount.ToString();
            _tbWidthOfNumbers.Text = wp.WidthOfNumbers.ToString();
            // A true property ticks the box and a false property clears it. The next ApplyChanges
            // saves the box state back unchanged.
            _cbUseBig.Checked = wp.UseBig;
            _cbDisableJQueryLoading.Checked = wp.DisableJQueryLoading;

            _tbQueryWebUrl.Text = wp.QueryWebUrl;
            _tbQueryListname.Text = wp.QueryListname;
            _tbQueryViewFieldGoalAmount.Text = wp.QueryViewFieldGoalAmount;
            _tbQueryViewFieldCurAmount.Text = wp.QueryViewFieldCurAmount;
            _tbQueryViewFieldHeader.Text = wp.QueryViewFieldHeader;
            _tbQueryViewFieldFooter.Text = wp.QueryViewFieldFooter;
            
            // The divisor is loaded last, in the same position ApplyChanges uses to save it.
            _tbAmountDivisor.Text = wp.AmountDivisor.ToString();
        }
        

        /// <summary>
        /// Colour choices offered for the mercury. Members take the implicit values 0 to 11 in
        /// declaration order, and MercuryColor stores those numbers, so inserting or reordering
        /// members changes which colour a saved part shows. The member names also serve as the
        /// drop-down's visible text.
        /// </summary>
        public enum WPColors {
            red,
            ocean,
            sky,
            grass,
            lime,
            orange,
            peach,
            lemon,
            teal,
            velvet,
            violet,
            pink
        };

        /// <summary>
        /// Input controls assigned in OnInit. The ones read by ApplyChanges and written by
        /// SyncChanges map to web part properties of matching names.
        /// </summary>
        TextBox _tbLicenseKey;
        TextBox _tbInstallDate;
        TextBox _tbExtraCssUrl;
        TextBox _tbExtraCssInline;
        TextBox _tbGoalAmount;
        TextBox _tbCurrentAmount;
        TextBox _tbHeaderText;
        TextBox _tbBottomText;
        TextBox _tbAnimationTime;
        TextBox _tbNumberPrefix;
        TextBox _tbNumberSuffix;
        TextBox _tbTickMarkSegmentCount;
        TextBox _tbWidthOfNumbers;
        CheckBox _cbUseBig;
        CheckBox _cbDisableJQueryLoading;
        TextBox _tbMyFontColor;
        TextBox _tbMyBackgroundColor;
        TextBox _tbQueryWebUrl;
        TextBox _tbQueryListname;
        TextBox _tbQueryViewFieldGoalAmount;
        TextBox _tbQueryViewFieldCurAmount;
        TextBox _tbQueryViewFieldHeader;
        TextBox _tbQueryViewFieldFooter;
        TextBox _tbAmountDivisor;
        /// <summary>
        /// Holds the mercury colour as the integer string of a WPColors member, both when selected
        /// by SyncChanges and when parsed by ApplyChanges.
        /// </summary>
        DropDownList _ddlMercuryColors;

    }
}
