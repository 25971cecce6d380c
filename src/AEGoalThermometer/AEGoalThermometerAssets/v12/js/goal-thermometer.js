/*
 * Draws a goal thermometer into each selected element:
 *   jQuery(el).goalThermometer({ goalAmount, currentAmount, numberPrefix, numberSuffix,
 *       tickMarkSegmentCount, widthOfNumbers, useBig, mercuryColor, animationTime });
 * The mercury rises from empty to currentAmount / goalAmount of the tube (full at most, empty when
 * the goal is 0) over animationTime ms. Needs banderUtil.js.
 */
(function (jQuery) {
    // Mercury colours by index, in the order of the editor part's WPColors.
    var mercuryColors = ['#d7263d', '#1f5fa8', '#4aa8e0', '#3c9a3c', '#9ccc2e', '#f28c1e',
        '#f7a982', '#f2d43a', '#1a9c98', '#8a1538', '#7c4dbb', '#e8589a'];

    function label(options, amount) {
        return (options.numberPrefix || '') + banderUtil.formatNumber(amount) + (options.numberSuffix || '');
    }

    jQuery.fn.goalThermometer = function (options) {
        var goal = banderUtil.toNum(options.goalAmount);
        var current = banderUtil.toNum(options.currentAmount);
        var share = goal > 0 ? Math.min(Math.max(current / goal, 0), 1) * 100 : 0;
        var segments = Math.floor(banderUtil.toNum(options.tickMarkSegmentCount));
        var color = mercuryColors[banderUtil.toNum(options.mercuryColor)] || mercuryColors[0];

        return this.each(function () {
            var root = jQuery('<div class="aegt-gt"></div>').addClass(options.useBig ? 'aegt-gt-big' : 'aegt-gt-small');
            var labels = jQuery('<div class="aegt-gt-labels"></div>').css('width', banderUtil.toNum(options.widthOfNumbers) + 'px');
            var mercury = jQuery('<div class="aegt-gt-mercury"></div>').css('background-color', color);
            var currentLabel = jQuery('<div class="aegt-gt-current"></div>').text(label(options, current));
            var setLevel = function (level) {
                mercury.css('height', level + '%');
                currentLabel.css('bottom', level + '%');
            };
            var i;

            for (i = 0; segments > 0 && i <= segments; i++) {
                labels.append(jQuery('<div class="aegt-gt-tick"></div>').css('bottom', (i * 100 / segments) + '%')
                    .append(jQuery('<span></span>').text(label(options, goal * i / segments))));
            }
            root.append(labels, jQuery('<div class="aegt-gt-body"></div>').append(
                jQuery('<div class="aegt-gt-tube"></div>').append(mercury),
                jQuery('<div class="aegt-gt-bulb"></div>').css('background-color', color)),
                jQuery('<div class="aegt-gt-values"></div>').append(currentLabel));
            jQuery(this).empty().append(root);
            setLevel(0);

            jQuery({ level: 0 }).animate({ level: share }, {
                duration: Math.max(banderUtil.toNum(options.animationTime), 0),
                step: setLevel
            });
        });
    };
})(jQuery);
