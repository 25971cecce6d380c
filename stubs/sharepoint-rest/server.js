/*
 * Stand-in for SharePoint's list REST API (SharePoint is the host and is not rebuilt): it answers
 * only the request that app.js sends,
 *   GET {web url}/_api/web/lists/getbytitle('{list title}')/items?$select=a,b&$top=n
 * from a JSON file of lists, { "<web url>": { "<list title>": [ { field: value, ... }, ... ] } },
 * in the {"d":{"results":[...]}} form. An unknown web or list gets 404 in SharePoint's error form.
 * Start: node stubs/sharepoint-rest/server.js lists.json PORT   (binds 127.0.0.1; port 0 picks a free one)
 */
const fs = require('fs');
const http = require('http');

const [file, port] = process.argv.slice(2);
const lists = JSON.parse(fs.readFileSync(file, 'utf8'));

function send(res, status, body) {
    res.writeHead(status, { 'Content-Type': 'application/json;odata=verbose;charset=utf-8' });
    res.end(JSON.stringify(body));
}

const server = http.createServer((req, res) => {
    const url = new URL(req.url, 'http://127.0.0.1');
    const match = req.method === 'GET' && /^(.*)\/_api\/web\/lists\/getbytitle\('((?:[^']|'')*)'\)\/items$/.exec(decodeURIComponent(url.pathname));
    const webUrl = match && (match[1] || '/');
    const title = match && match[2].replace(/''/g, "'");
    const items = match && lists[webUrl] && lists[webUrl][title];
    if (!items) {
        return send(res, 404, { error: { code: '404', message: { lang: 'en-US',
            value: match ? `List '${title}' does not exist at site with URL '${webUrl}'.` : 'Not found.' } } });
    }
    const select = url.searchParams.get('$select');
    const top = url.searchParams.get('$top');
    const results = items.slice(0, top === null ? items.length : Number(top)).map((item) => {
        if (!select) return item;
        const picked = {};
        for (const field of select.split(',')) if (field in item) picked[field] = item[field];
        return picked;
    });
    send(res, 200, { d: { results } });
});

server.listen(Number(port), '127.0.0.1', () => {
    console.log(`listening on http://127.0.0.1:${server.address().port}`);
});
