/* Helpers shared by goal-thermometer.js and app.js. */
var banderUtil = window.banderUtil || {};

/* A finite number from a number or text; 0 for anything else. */
banderUtil.toNum = function (value) {
    var n = parseFloat(value);
    return isFinite(n) ? n : 0;
};

/* An amount with thousands grouped and at most two decimals, e.g. 12345.678 gives "12,345.68". */
banderUtil.formatNumber = function (value) {
    return banderUtil.toNum(value).toLocaleString('en-US', { maximumFractionDigits: 2 });
};
