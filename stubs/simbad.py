#!/usr/bin/env python3
"""Stand-in for the Simbad sim-script service (simbad.u-strasbg.fr/simbad/sim-script), which the
program asks for the RA, DEC, spectral type and V magnitude of a star (Web.GetRaDec, GetRaDec2).

It answers from its own short list of bright stars, in a VOTable with one row of four TD cells in
the order the script asks for ({RA DEC SP FLUX(V)}). An object it does not know gets the plain-text
error block the service gives for an identifier it cannot find, so the program's failure path runs.

It runs as an HTTP proxy listening on 127.0.0.1 only and forwards nothing: start the program with
http_proxy=http://127.0.0.1:PORT and its requests to the Simbad address arrive here.

    python3 stubs/simbad.py [PORT]        (PORT defaults to 8765)
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs
from xml.sax.saxutils import escape

# names (lower case) -> RA (h m s, J2000), DEC (d m s), spectral type, V magnitude
STARS = [
    (("vega", "alf lyr", "hd 172167"), "18 36 56.336", "+38 47 01.28", "A0Va", "0.03"),
    (("sirius", "alf cma", "hd 48915"), "06 45 08.917", "-16 42 58.02", "A1Va", "-1.46"),
    (("arcturus", "alf boo", "hd 124897"), "14 15 39.672", "+19 10 56.67", "K1.5III", "-0.05"),
    (("capella", "alf aur", "hd 34029"), "05 16 41.359", "+45 59 52.77", "G3III+G0III", "0.08"),
    (("rigel", "bet ori", "hd 34085"), "05 14 32.272", "-08 12 05.90", "B8Ia", "0.13"),
    (("procyon", "alf cmi", "hd 61421"), "07 39 18.118", "+05 13 29.96", "F5IV-V", "0.37"),
    (("betelgeuse", "alf ori", "hd 39801"), "05 55 10.305", "+07 24 25.43", "M1-2Ia-Iab", "0.42"),
    (("altair", "alf aql", "hd 187642"), "19 50 46.999", "+08 52 05.96", "A7Vn", "0.76"),
    (("aldebaran", "alf tau", "hd 29139"), "04 35 55.239", "+16 30 33.49", "K5III", "0.86"),
    (("spica", "alf vir", "hd 116658"), "13 25 11.579", "-11 09 40.76", "B1III-IV+B2V", "0.97"),
    (("deneb", "alf cyg", "hd 197345"), "20 41 25.915", "+45 16 49.22", "A2Ia", "1.25"),
    (("regulus", "alf leo", "hd 87901"), "10 08 22.311", "+11 58 01.95", "B8IVn", "1.40"),
    (("gam cas", "hd 5394"), "00 56 42.531", "+60 43 00.27", "B0.5IVpe", "2.39"),
    (("p cyg", "hd 193237"), "20 17 47.202", "+38 01 58.55", "B1Ia+", "4.82"),
]

VOTABLE = """<?xml version="1.0" encoding="utf-8"?>
<VOTABLE version="1.2" xmlns="http://www.ivoa.net/xml/VOTable/v1.2">
<DEFINITIONS><COOSYS ID="COOSYS" equinox="2000" epoch="J2000" system="ICRS"/></DEFINITIONS>
<RESOURCE name="Simbad query">
<TABLE ID="vot1" name="vot1">
<FIELD ID="RA" name="RA" datatype="char" arraysize="13" ucd="pos.eq.ra;meta.main" ref="COOSYS"/>
<FIELD ID="DEC" name="DEC" datatype="char" arraysize="13" ucd="pos.eq.dec;meta.main" ref="COOSYS"/>
<FIELD ID="SP" name="SP" datatype="char" arraysize="*" ucd="src.spType"/>
<FIELD ID="FLUX_V" name="FLUX(V)" datatype="double" ucd="phot.mag;em.opt.V"/>
<DATA><TABLEDATA>
<TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD></TR>
</TABLEDATA></DATA>
</TABLE>
</RESOURCE>
</VOTABLE>
"""

NOT_FOUND = """::error:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::

[5] Identifier not found in the database : {0}
"""


def object_name(script):
    """The script's lines that are not commands name the object (the program sends one)."""
    for line in script.replace("\r", "\n").split("\n"):
        line = line.strip()
        if line and not line.startswith(("output ", "votable ")):
            return line
    return ""


def find(name):
    key = " ".join(name.lower().split())
    if key.startswith("* "):
        key = key[2:]
    if key.startswith("name "):
        key = key[5:]
    for names, ra, dec, sp, v in STARS:
        if key in names:
            return ra, dec, sp, v
    return None


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        # Through a proxy the request line carries the whole URL; a direct request carries the path.
        url = urlsplit(self.path)
        if url.path != "/simbad/sim-script":
            self.send_error(404)
            return
        script = parse_qs(url.query).get("script", [""])[0]
        name = object_name(script)
        star = find(name)
        if star:
            body = VOTABLE.format(*(escape(x) for x in star))
            ctype = "text/xml"
        else:
            body = NOT_FOUND.format(name)
            ctype = "text/plain"
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", ctype + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("Simbad stand-in listening on 127.0.0.1:%d" % port, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
