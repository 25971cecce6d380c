/*
 * Draws every goal thermometer container on the page from its aegt-attr-* settings (written by
 * the web part's LoadMainContainer) and holds the editor part's field help.
 * Needs banderUtil.js and goal-thermometer.js.
 */
var aeGoalThermometer = window.aeGoalThermometer || {};
aeGoalThermometer.globals = aeGoalThermometer.globals || {};

(function (jQuery, globals) {
    /* Shows the page's help box with a title and a text; its Close link hides it again. */
    globals.fn_show_wptooltip = function (title, text) {
        var box = jQuery('div.aegt-wptooltip').first();
        box.children('span').text(title);
        box.children('div').text(text);
        box.show();
    };

    jQuery(document).on('click', 'div.aegt-wptooltip > a', function () {
        jQuery(this).parent().hide();
    });

    globals.tip_lickey = 'The licence key of this web part. When it is empty, the key in the AEGT or AEWB app setting is used, and without one the 30 day evaluation applies.';
    globals.tip_goalamount = 'The amount at the top of the tube. Whole numbers only.';
    globals.tip_currentamount = 'The amount reached so far; the mercury rises to it. Whole numbers only.';
    globals.tip_amountdivisor = 'When above 0, the goal and current amounts are divided by this number before they are drawn, e.g. 1000 to show thousands. 0 leaves the amounts as they are.';
    globals.tip_headertext = 'Text shown above the thermometer. Leave it empty to hide the header.';
    globals.tip_bottomtext = 'Text shown below the thermometer. Leave it empty to hide the footer.';
    globals.tip_fontcolor = 'The colour of the text, as a CSS colour such as #000000.';
    globals.tip_backgroundcolor = 'The background colour of the web part, as a CSS colour such as #ffffff or transparent.';
    globals.tip_mercurycolor = 'The colour of the mercury in the tube and the bulb.';
    globals.tip_animationtime = 'How many milliseconds the mercury takes to rise to the current amount. 0 draws it at once.';
    globals.tip_numberprefix = 'Text put before every amount, such as $.';
    globals.tip_numbersuffix = 'Text put after every amount, such as % or USD.';
    globals.tip_tickmarksegmentcount = 'How many equal segments the tick marks split the tube into. Each mark is labelled with its amount, from 0 to the goal.';
    globals.tip_widthofnumbers = 'The width in pixels of the column that holds the amounts beside the tube. Widen it when long amounts do not fit.';
    globals.tip_uselargethermometer = 'Checked draws the large thermometer, unchecked the small one.';
    globals.tip_extracssurl = 'The URL of an extra stylesheet, used as given. It is linked after the built-in stylesheets, so its rules win.';
    globals.tip_extracssinline = 'CSS rules written into the page after the built-in stylesheets, so they can override them.';
    globals.tip_disablejqueryloading = 'Check this when the page already loads jQuery: the web part then does not load its own copy.';
    globals.tip_serverrelativeweburl = 'The server relative URL of the site that holds the list, such as /sites/finance. Leave it empty for the root site.';
    globals.tip_querylistname = 'The title of a list to take the amounts from: its first item is read. Leave it empty to use the amounts above.';
    globals.tip_viewfieldgoalamount = 'The internal name of the list field that holds the goal amount.';
    globals.tip_viewfieldcurrentamount = 'The internal name of the list field that holds the current amount.';
    globals.tip_viewfieldheadertext = 'The internal name of a list field whose text replaces the header text. Leave it empty to keep the header text.';
    globals.tip_viewfieldfootertext = 'The internal name of a list field whose text replaces the bottom text. Leave it empty to keep the bottom text.';

    /* Draws one container with its settings (attr), dividing both amounts by the divisor when it is above 0. */
    function draw(container, attr, goalAmount, currentAmount) {
        var divisor = banderUtil.toNum(attr('amountdivisor'));
        var goal = banderUtil.toNum(goalAmount);
        var current = banderUtil.toNum(currentAmount);

        if (divisor > 0) {
            goal = goal / divisor;
            current = current / divisor;
        }
        container.css({ color: attr('fontcolor'), 'background-color': attr('bgcolor') });
        container.children('div.goal-thermometer').goalThermometer({
            goalAmount: goal,
            currentAmount: current,
            numberPrefix: attr('numberprefix'),
            numberSuffix: attr('numbersuffix'),
            tickMarkSegmentCount: attr('tickmarksegmentcount'),
            widthOfNumbers: attr('widthofnumbers'),
            useBig: attr('usebig') === '1',
            mercuryColor: attr('mcolor'),
            animationTime: attr('animationtime')
        });
    }

    /* Puts a list item's text into the container's header or footer span and shows it. */
    function showText(block, item, field) {
        if (field && item[field]) block.show().children('span').text(item[field]);
    }

    /*
     * Draws one container. With a list name set, the amounts (and the header and footer text where
     * those fields are named) come from the list's first item, read with SharePoint's REST API;
     * when the request fails or the list has no item, the settings' own amounts are drawn.
     */
    function load(container) {
        var attr = function (name) { return container.attr('aegt-attr-' + name) || ''; };
        var listName = attr('querylistname');
        var goalField = attr('queryviewfieldgoalamount');
        var curField = attr('queryviewfieldcuramount');
        var headerField = attr('queryviewfieldheader');
        var footerField = attr('queryviewfieldfooter');
        var drawOwn = function () { draw(container, attr, attr('goalamount'), attr('currentamount')); };

        if (!listName) {
            drawOwn();
            return;
        }
        jQuery.ajax({
            url: attr('queryweburl') + "/_api/web/lists/getbytitle('" + encodeURIComponent(listName.replace(/'/g, "''")) + "')/items" +
                '?$select=' + jQuery.grep([goalField, curField, headerField, footerField], Boolean).join(',') + '&$top=1',
            headers: { Accept: 'application/json;odata=verbose' },
            dataType: 'json'
        }).done(function (data) {
            var item = data && data.d && data.d.results && data.d.results[0];
            if (!item) {
                drawOwn();
                return;
            }
            showText(container.children('div.goal_therm_header'), item, headerField);
            showText(container.children('div.goal_therm_footer'), item, footerField);
            draw(container, attr, item[goalField], item[curField]);
        }).fail(drawOwn);
    }

    jQuery(function () {
        jQuery('div.goal-thermometer-container').each(function () {
            load(jQuery(this));
        });
    });
})(jQuery, aeGoalThermometer.globals);
