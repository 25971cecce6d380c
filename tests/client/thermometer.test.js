const test = require('node:test');
const assert = require('node:assert');
const fs = require('fs');
const path = require('path');
const { openPage, eventually } = require('./page');

const texts = (root, selector) => Array.from(root.querySelectorAll(selector), (e) => e.textContent);
const part = (window, id) => window.document.getElementById('div_aegt_l0_' + id);

test('draws each web part thermometer from its settings', async () => {
    const window = await openPage({
        wpA: { GoalAmount: 8000, CurrentAmount: 5000, NumberSuffix: ' USD', WidthOfNumbers: 90, MercuryColor: 3,
            AnimationTime: 50, MyFontColor: '#123456', MyBackgroundColor: '#fafafa' },
        wpB: { GoalAmount: 2000000, CurrentAmount: 1234567, AmountDivisor: 1000, NumberPrefix: '', NumberSuffix: 'k',
            UseBig: false, MercuryColor: 10, AnimationTime: 0 }
    });
    await eventually(() => {
        const a = part(window, 'wpA');
        assert.deepStrictEqual(texts(a, '.aegt-gt-tick'), ['$0 USD', '$2,000 USD', '$4,000 USD', '$6,000 USD', '$8,000 USD']);
        assert.strictEqual(a.querySelector('.aegt-gt-current').textContent, '$5,000 USD');
        assert.strictEqual(a.querySelector('.aegt-gt-mercury').style.height, '62.5%');
        assert.strictEqual(a.querySelector('.aegt-gt-mercury').style.backgroundColor, 'rgb(60, 154, 60)');
        assert.strictEqual(a.querySelector('.aegt-gt-labels').style.width, '90px');
        assert.ok(a.querySelector('.aegt-gt').classList.contains('aegt-gt-big'));
        assert.strictEqual(a.style.color, 'rgb(18, 52, 86)');
        assert.strictEqual(a.style.backgroundColor, 'rgb(250, 250, 250)');

        const b = part(window, 'wpB');
        assert.deepStrictEqual(texts(b, '.aegt-gt-tick'), ['0k', '500k', '1,000k', '1,500k', '2,000k']);
        assert.strictEqual(b.querySelector('.aegt-gt-current').textContent, '1,234.57k');
        assert.ok(Math.abs(parseFloat(b.querySelector('.aegt-gt-mercury').style.height) - 61.72835) < 1e-6);
        assert.strictEqual(b.querySelector('.aegt-gt-mercury').style.backgroundColor, 'rgb(124, 77, 187)');
        assert.ok(b.querySelector('.aegt-gt').classList.contains('aegt-gt-small'));
    });
});

test('every help link of the editor part shows its tip and closes', async () => {
    const editor = fs.readFileSync(path.join(__dirname, '../../src/ALTEVEL/classes/AEGoalThermometerEditorPart.cs'), 'utf8');
    const links = Array.from(editor.matchAll(/javascript:(aeGoalThermometer\.globals\.fn_show_wptooltip\('([^']+)', aeGoalThermometer\.globals\.(tip_\w+)\);)/g));
    assert.strictEqual(links.length, 24);
    const window = await openPage({ wp1: {} });
    const box = window.document.querySelector('div.aegt-wptooltip');
    for (const [, call, title, tip] of links) {
        const text = window.aeGoalThermometer.globals[tip];
        assert.ok(typeof text === 'string' && text.length > 20, tip + ' has no text');
        window.eval(call);
        assert.notStrictEqual(box.style.display, 'none');
        assert.strictEqual(box.querySelector('span').textContent, title);
        assert.strictEqual(box.querySelector('div').textContent, text);
        box.querySelector('a').click();
        assert.strictEqual(box.style.display, 'none');
    }
});

test('a goal of 0 or empty amounts draw an empty thermometer', async () => {
    const window = await openPage({
        wpZero: { GoalAmount: 0, CurrentAmount: 500, AnimationTime: 0 },
        wpEmpty: { GoalAmount: '', CurrentAmount: '', AmountDivisor: '', AnimationTime: 0 }
    });
    await eventually(() => {
        for (const id of ['wpZero', 'wpEmpty']) {
            const p = part(window, id);
            assert.strictEqual(p.querySelector('.aegt-gt-mercury').style.height, '0%');
            assert.deepStrictEqual(texts(p, '.aegt-gt-tick'), ['$0', '$0', '$0', '$0', '$0']);
            assert.doesNotMatch(p.innerHTML, /NaN/);
        }
    });
});
