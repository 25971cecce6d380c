const test = require('node:test');
const assert = require('node:assert');
const fs = require('fs');
const os = require('os');
const path = require('path');
const { spawn } = require('child_process');
const { openPage, eventually } = require('./page');

// Starts the SharePoint REST stand-in on a free loopback port with the given lists.
async function startStandIn(t, lists) {
    const file = path.join(fs.mkdtempSync(path.join(os.tmpdir(), 'aegt-')), 'lists.json');
    fs.writeFileSync(file, JSON.stringify(lists));
    const server = spawn(process.execPath, [path.join(__dirname, '../../stubs/sharepoint-rest/server.js'), file, '0']);
    t.after(() => server.kill());
    return new Promise((resolve, reject) => {
        server.stdout.on('data', (d) => resolve(/http:\/\/[\d.:]+/.exec(String(d))[0]));
        server.on('exit', reject);
    });
}

test('a web part with a list name draws the list amounts and text, else its own', async (t) => {
    const origin = await startStandIn(t, { '/sites/finance': { Campaign: [
        { GoalAmount: 40000, CurrentAmount: 10000, HeaderMessage: 'Spring appeal', FooterMessage: 'As of May', Other: 1 },
        { GoalAmount: 1, CurrentAmount: 1, HeaderMessage: 'Second item', FooterMessage: '' }
    ] } });
    const window = await openPage({
        wpList: { QueryWebUrl: '/sites/finance', QueryListname: 'Campaign', HeaderText: '', BottomText: '',
            AmountDivisor: 1000, GoalAmount: 8000, CurrentAmount: 6000, AnimationTime: 0 },
        wpMissing: { QueryWebUrl: '/sites/finance', QueryListname: 'No such list', HeaderText: 'Own header',
            GoalAmount: 8000, CurrentAmount: 6000, AnimationTime: 0 }
    }, origin + '/sites/team/default.aspx');
    await eventually(() => {
        const list = window.document.getElementById('div_aegt_l0_wpList');
        assert.deepStrictEqual(Array.from(list.querySelectorAll('.aegt-gt-tick'), (e) => e.textContent), ['$0', '$10', '$20', '$30', '$40']);
        assert.strictEqual(list.querySelector('.aegt-gt-mercury').style.height, '25%');
        assert.notStrictEqual(list.querySelector('.goal_therm_header').style.display, 'none');
        assert.strictEqual(list.querySelector('.goal_therm_header span').textContent, 'Spring appeal');
        assert.notStrictEqual(list.querySelector('.goal_therm_footer').style.display, 'none');
        assert.strictEqual(list.querySelector('.goal_therm_footer span').textContent, 'As of May');

        const missing = window.document.getElementById('div_aegt_l0_wpMissing');
        assert.strictEqual(missing.querySelector('.aegt-gt-current').textContent, '$6,000');
        assert.strictEqual(missing.querySelector('.aegt-gt-mercury').style.height, '75%');
        assert.strictEqual(missing.querySelector('.goal_therm_header span').textContent, 'Own header');
    });
});
