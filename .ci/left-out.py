#!/usr/bin/env python3
"""Works out which first-commit files don't compile yet and writes the generated blocks of IxmeRen.csproj (Compile and
AvaloniaXaml Remove lines; the views left to the name generator) and the README's left-out list.
Usage, from the root: python3 .ci/left-out.py [--dry]  (--dry prints the block and writes nothing)"""
import subprocess, re, sys, os, collections
repo = next((a for a in sys.argv[1:] if not a.startswith('--')), os.getcwd())
os.chdir(repo)
CSPROJ = 'IxmeRen.csproj'
B1, B2 = '<!-- BEGIN left-out (generated) -->', '<!-- END left-out (generated) -->'
R1, R2 = '<!-- BEGIN left-out list (generated) -->', '<!-- END left-out list (generated) -->'
props = os.path.abspath('obj/regen-excl.props')
os.makedirs('obj', exist_ok=True)

G1, G2 = '<!-- BEGIN name-generated views (generated) -->', '<!-- END name-generated views (generated) -->'

def name_generated_views():
    """The .axaml whose class declares no InitializeComponent of its own in any .cs of the views."""
    import glob
    srcs = [open(f, encoding='utf-8', errors='replace').read() for f in glob.glob('095_IxmeRenViews/src/**/*.cs', recursive=True)]
    views = []
    for ax in sorted(glob.glob('095_IxmeRenViews/src/**/*.axaml', recursive=True)):
        m = re.search(r'x:Class="([^"]+)"', open(ax, encoding='utf-8', errors='replace').read())
        if not m:
            continue
        name = m.group(1).split('.')[-1]
        decl = [t for t in srcs if re.search(r'\bclass\s+' + name + r'\b', t)]
        if not any('void InitializeComponent' in t for t in decl):
            views.append(ax)
    return views

txt0 = open(CSPROJ).read()
if G1 in txt0:
    s0, e0 = txt0.index(G1), txt0.index(G2)
    gen = '\n'.join(f'    <NameGeneratedView Include="{v}" />' for v in name_generated_views())
    txt0 = txt0[:s0 + len(G1)] + '\n' + gen + '\n    ' + txt0[e0:]
    if '--dry' not in sys.argv:
        open(CSPROJ, 'w').write(txt0)

def build(excl):
    with open(props, 'w') as f:
        f.write('<Project><ItemGroup>\n')
        for e in sorted(excl):
            kind = 'AvaloniaXaml' if e.endswith('.axaml') else 'Compile'
            f.write(f'<{kind} Remove="{e}" />\n')
        f.write('</ItemGroup></Project>\n')
    # build with the generated block switched off, so that every file is tried
    r = subprocess.run(['dotnet', 'build', CSPROJ, '-v', 'q', '-clp:NoSummary', '-nologo',
                        '-p:ExtraProps=' + props, '-p:SkipLeftOut=true', '-p:TreatWarningsAsErrors=false'],
                       capture_output=True, text=True)
    return r.stdout + r.stderr

excl, reasons = set(), collections.defaultdict(set)
pat = re.compile(r'^' + re.escape(os.getcwd()) + r'/(.+?)\(\d+,\d+\): error (CS\d+): (.*?) \[', re.M)
xpat = re.compile(r'^' + re.escape(os.getcwd()) + r'/(.+?\.axaml)\([\d,]+\): (?:Avalonia )?error (\w+): (.*?)(?: Line \d+, position \d+\.)? \[', re.M)
classOf = {}
for root, _, fs in os.walk('.'):
    for fn in fs:
        if fn.endswith('.axaml') and '/obj' not in root and '/bin' not in root:
            p = os.path.join(root, fn)[2:]
            m = re.search(r'x:Class="([^"]+)"', open(p, encoding='utf-8', errors='replace').read())
            if m: classOf[m.group(1)] = p
def converge():
    global out, excl
    for it in range(60):
        out = build(excl)
        errs = collections.defaultdict(set)
        for m in pat.finditer(out):
            path, code, msg = m.groups()
            names = re.findall(r"'([^']+)'", msg)
            if code in ('CS0246', 'CS0234', 'CS0103', 'CS0117', 'CS1061', 'CS0426'):
                what = names[0] if names else code
                if code == 'CS0234' and len(names) > 1: what = names[1] + '.' + names[0]
                if code in ('CS0117', 'CS1061') and len(names) > 1: what = names[0].split('.')[-1] + '.' + names[1]
            else:
                what = code + (' ' + names[0] if names else '')
            if path.startswith('obj/'):
                cls = os.path.basename(path)[:-len('.g.cs')]
                if cls in classOf:
                    errs[classOf[cls]].add(what)
                continue
            errs[path].add(what)
        if not errs:
            for m in re.finditer(r"error AXN0001: .*?for type '([^']+)'\. (.*?) \[", out):
                if m.group(1) in classOf:
                    errs[classOf[m.group(1)]].add('its class ' + m.group(1).split('.')[-1] + ' (code-behind left out)')
            for m in xpat.finditer(out):
                msg = re.sub(r'^Unable to resolve type ', 'type ', m.group(3))[:120]
                path = m.group(1)
                if not os.path.exists(path) and os.path.exists('095_IxmeRenViews/src/' + path):
                    path = '095_IxmeRenViews/src/' + path  # the views' .axaml are reported by their Link
                errs[path].add(msg)
        other = [l for l in out.splitlines() if ': error ' in l and not pat.match(l + ' [')]
        new = {p for p in errs if p not in excl}
        print(f'round {it}: {len(new)} more files fail, {len(excl)} out', file=sys.stderr)
        if not new:
            break
        for p in new:
            reasons[p] |= errs[p]
        excl |= new

converge()
# A code-behind can fail only while its .axaml is in (twice-generated members); with the .axaml out, try it again.
retry = {p for p in excl if p.endswith('.cs') and any(x in excl for x in (p[:-3], p[:-3].replace('.xaml', '.axaml'), p[:-3] + '.axaml'))}
if retry:
    excl -= retry
    print(f'retrying {len(retry)} code-behinds whose .axaml is out', file=sys.stderr)
    converge()
fatal = sorted({l.strip() for l in out.splitlines() if ': error ' in l and 'CS5001' not in l})
if fatal:
    print('errors left that are not per file:\n' + '\n'.join(fatal[:20]), file=sys.stderr)

own = set(l.strip() for l in subprocess.run(['git', 'ls-tree', '-r', '--name-only', 'HEAD'], capture_output=True, text=True).stdout.splitlines())
first = subprocess.run(['git', 'rev-list', '--max-parents=0', 'HEAD'], capture_output=True, text=True).stdout.split()[-1]
firstfiles = set(subprocess.run(['git', 'ls-tree', '-r', '--name-only', first], capture_output=True, text=True).stdout.splitlines())
newfail = sorted(p for p in excl if p not in firstfiles)
if newfail:
    print('NEW (not first-commit) files that fail:\n' + '\n'.join(newfail), file=sys.stderr)

byPart = collections.defaultdict(list)
for p in sorted(excl):
    byPart[(p.split('/')[0], p.endswith('.axaml'))].append(p)
totals = {False: collections.Counter(), True: collections.Counter()}
for p in firstfiles:
    if '/src/' in p and (p.endswith('.cs') or p.endswith('.axaml')):
        totals[p.endswith('.axaml')][p.split('/')[0]] += 1

def short(rs, n=8):
    rs = sorted(rs, key=lambda r: (r.startswith('CS'), r))
    return ', '.join(rs[:n]) + (', ...' if len(rs) > n else '')

xml, md = [], []
for (part, isx) in sorted(byPart):
    files = byPart[(part, isx)]
    kind, ext, what = ('AvaloniaXaml', 'axaml', '.axaml files') if isx else ('Compile', 'cs', 'files')
    total = totals[isx][part]
    allr = set().union(*(reasons[f] for f in files))
    note = f'{part}: {len(files)} of {total} {what}; wait on {short(allr)}'.replace('--', '- -')
    xml.append(f'    <!-- {note} -->')
    if len(files) == total:
        xml.append(f'    <{kind} Remove="{part}/src/**/*.{ext}" />')
    else:
        for f in files:
            xml.append(f'    <{kind} Remove="{f}" />')
    md.append(f'- `{part}` ({len(files)} of {total} {what}): waits on {short(allr, 12)}.')
    if len(files) != total:
        for f in files:
            md.append(f'  - `{f[len(part)+5:]}`: {short(reasons[f], 5)}')
block = '\n'.join(xml)
if '--dry' in sys.argv:
    print(block); sys.exit(0)
txt = open(CSPROJ).read()
s, e = txt.index(B1), txt.index(B2)
txt = txt[:s + len(B1)] + '\n' + block + '\n    ' + txt[e:]
open(CSPROJ, 'w').write(txt)
if os.path.exists('README.md'):
    r = open('README.md').read()
    if R1 in r:
        s, e = r.index(R1), r.index(R2)
        r = r[:s + len(R1)] + '\n' + '\n'.join(md) + '\n' + r[e:]
        open('README.md', 'w').write(r)
print(f'{len(excl)} files left out', file=sys.stderr)
