// Test helper: writes what the web part writes on a page (LoadCss, LoadJs, LoadMainContainer and
// the generated control tree) and opens it in jsdom, serving the asset library from the source tree.
const fs = require('fs');
const path = require('path');
const { JSDOM, ResourceLoader } = require('jsdom');

const assetDir = path.join(__dirname, '../../src/AEGoalThermometer/AEGoalThermometerAssets');
const assetPath = '/Lists/AEGoalThermometerAssets/';

// The web part's property defaults.
const defaults = {
    GoalAmount: 10000, CurrentAmount: 0, AnimationTime: 2000, NumberPrefix: '$', NumberSuffix: '',
    TickMarkSegmentCount: 4, WidthOfNumbers: 80, UseBig: true, HeaderText: 'My Goal Thermometer',
    BottomText: 'Last Updated 9/9/2015', MyFontColor: '#000000', MyBackgroundColor: 'transparent',
    MercuryColor: 0, QueryWebUrl: '', QueryListname: '', QueryViewFieldGoalAmount: 'GoalAmount',
    QueryViewFieldCurAmount: 'CurrentAmount', QueryViewFieldHeader: 'HeaderMessage',
    QueryViewFieldFooter: 'FooterMessage', AmountDivisor: 0
};

// HttpUtility.HtmlEncode
const enc = (s) => String(s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;')
    .replace(/"/g, '&quot;').replace(/'/g, '&#39;');

function webPart(id, settings) {
    const p = Object.assign({}, defaults, settings);
    const css = (f) => `<link rel="stylesheet" type="text/css" href="${assetPath}${f}" />\n`;
    const js = (f) => `<script type="text/javascript" src="${assetPath}${f}"></script>\n`;
    const block = (cls, text) => `<div class='${cls}' style='display: ${String(text).trim() ? 'block' : 'none'};'><span>${enc(text)}</span></div>`;
    const q = (s) => enc(String(s).replace(/"/g, "'"));
    return css('css/goal-thermometer.css') + css('css/app.css') +
        js('js/jquery.min.js') + "<script type='text/javascript'>jQuery.noConflict();</script>" +
        js('v12/js/banderUtil.js') + js('v12/js/goal-thermometer.js') + js('v15/app.js') + `
                <div id='div_aegt_l0_${id}' 
                    class='goal-thermometer-container' 
                    aegt-attr-wpid='${id}' 
                    aegt-attr-goalamount='${p.GoalAmount}' 
                    aegt-attr-currentamount='${p.CurrentAmount}' 
                    aegt-attr-animationtime='${p.AnimationTime}'
                    aegt-attr-numberprefix='${enc(p.NumberPrefix)}'
                    aegt-attr-numbersuffix='${enc(p.NumberSuffix)}'
                    aegt-attr-tickmarksegmentcount='${p.TickMarkSegmentCount}'
                    aegt-attr-widthofnumbers='${p.WidthOfNumbers}'
                    aegt-attr-usebig='${p.UseBig ? '1' : '0'}'
                    aegt-attr-headermsg="${q(p.HeaderText)}"
                    aegt-attr-footermsg="${q(p.BottomText)}"

                    aegt-attr-fontcolor="${q(p.MyFontColor)}"
                    aegt-attr-bgcolor="${q(p.MyBackgroundColor)}"
                    aegt-attr-mcolor="${p.MercuryColor}"

                    aegt-attr-queryweburl='${enc(p.QueryWebUrl)}'
                    aegt-attr-querylistname='${enc(p.QueryListname)}'
                    aegt-attr-queryviewfieldgoalamount='${enc(p.QueryViewFieldGoalAmount)}'
                    aegt-attr-queryviewfieldcuramount='${enc(p.QueryViewFieldCurAmount)}'
                    aegt-attr-queryviewfieldheader='${enc(p.QueryViewFieldHeader)}'
                    aegt-attr-queryviewfieldfooter='${enc(p.QueryViewFieldFooter)}'
                    aegt-attr-amountdivisor='${p.AmountDivisor}' >
                        ${block('goal_therm_header', p.HeaderText)}
	                    <div id='div_aegt_l1_${id}' class='goal-thermometer'></div>
                        ${block('goal_therm_footer', p.BottomText)}
                </div>

<div class='aegt-wptooltip aegt-wptooltip-inner' style="display: none;">
	<span>Custom Tip</span>
	<div>Some description here.</div>
	<a href='javascript:;'>Close</a>
</div>

<div style='display: none;'>AEGT_VERSION_NUMBER: 1.5</div>
`;
}

class AssetLoader extends ResourceLoader {
    fetch(url, options) {
        const { pathname } = new URL(url);
        if (pathname.startsWith(assetPath)) {
            return Promise.resolve(fs.readFileSync(path.join(assetDir, pathname.slice(assetPath.length))));
        }
        return super.fetch(url, options);
    }
}

// Opens a page holding the given web parts ({ id: settings }) and resolves once it has loaded.
function openPage(parts, url = 'http://localhost/sites/team/default.aspx') {
    const body = Object.keys(parts).map((id) => webPart(id, parts[id])).join('\n');
    const dom = new JSDOM(`<!DOCTYPE html><html><head></head><body>${body}</body></html>`,
        { url, runScripts: 'dangerously', resources: new AssetLoader(), pretendToBeVisual: true });
    return new Promise((resolve) => dom.window.addEventListener('load', () => resolve(dom.window)));
}

// Retries the assertions until they pass, or throws their last failure after the timeout.
async function eventually(check, timeout = 3000) {
    const end = Date.now() + timeout;
    for (;;) {
        try {
            return check();
        } catch (e) {
            if (Date.now() > end) throw e;
            await new Promise((r) => setTimeout(r, 20));
        }
    }
}

module.exports = { openPage, eventually };
