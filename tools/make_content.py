#!/usr/bin/env python3
"""Writes LanvaVik's run-time content into OUTDIR (the build output's Content folder).

The repository holds none of the original art or audio, so this makes stand-ins at build
time, read by MonoGame 3.8.3 DesktopGL without a content pipeline:
  * placeholder textures (XNB, Texture2D): flat muted rectangles labelled with their asset name;
  * the "CA Traktor" SpriteFont (XNB) drawn with the same tiny built-in bitmap letters;
  * XACT audio (music/audio.xgs, music/Wave Bank.xwb, music/Sound Bank.xsb): every cue the
    game plays is a short silent wave.
Nothing generated is committed. Python 3, standard library only.
Usage: python3 tools/make_content.py OUTDIR
"""
import colorsys
import os
import struct
import sys
import zlib

SCREEN_W, SCREEN_H = 1280, 720
MASCOTS = ['matterhorn', 'denali', 'fiji', 'cyprus']

# ---------------------------------------------------------------- texture names
TEXTURES = """
banners/matterhorn banners/denali banners/fiji banners/cyprus
cards/99 cards/Minus_10 cards/back cards/deck cards/glow cards/reverse cards/skip cards/tint
cards/plus_2 cards/plus_3 cards/plus_5 cards/plus_6 cards/plus_7 cards/plus_8 cards/plus_10
cards/onecard/1or11_blank cards/onecard/1or11_red cards/onecard/1or11_yellow
cards/onecard/plus_1 cards/onecard/plus_11
countdown/five countdown/four countdown/three countdown/two countdown/one countdown/aweigh
environment/arrows_clockwise environment/arrows_counterclockwise environment/background
environment/ice_over environment/lose environment/pause environment/scenery_1
environment/scenery_2 environment/skip_drop environment/top_ring environment/water_back
environment/water_front environment/ground
flames/skip hands/5a hands/5b hands/5c
menusprites/arm menusprites/b_back menusprites/b_cancel_back menusprites/cards
menusprites/controls menusprites/loading menusprites/not_available
menusprites/logo menusprites/background menusprites/boat menusprites/title
menusprites/water_0 menusprites/water_1 menusprites/press_a menusprites/learn_to_play
menusprites/credits
mpmenu/background mpmenu/join mpmenu/min_two mpmenu/ribbons mpmenu/start
""".split()
TEXTURES += ['temp/%d' % i for i in range(0, 111)] + ['temp/n%d' % i for i in range(1, 41)]
TEXTURES += ['hands/%d' % i for i in range(1, 5)] + ['flames/%d' % i for i in range(1, 6)]
TEXTURES += ['menusprites/nav_%d' % i for i in range(1, 6)]
for m in MASCOTS:
    TEXTURES += ['coffee/coffee_' + m, 'pitsticks/' + m, 'pitsticks/%s_lg' % m]
    TEXTURES += ['winbanner/%s_%d' % (m, i) for i in range(1, 4)]
    TEXTURES += ['menusprites/select_%s_%d' % (m, i) for i in range(2)]
    TEXTURES += ['mpmenu/%s_%d' % (m, i) for i in range(2)]

# Opaque 1280x720 backdrops: the code draws them centred on the screen by their own centre.
BACKDROPS = set("""
environment/background environment/scenery_1 environment/scenery_2 environment/ice_over
menusprites/controls mpmenu/background menusprites/logo menusprites/background
menusprites/learn_to_play menusprites/credits
""".split()) | {'menusprites/select_%s_%d' % (m, i) for m in MASCOTS for i in range(2)}

# Transparent 1280x720 overlays drawn with the backdrop's origin: centre of the one labelled box.
OVERLAYS = {'mpmenu/ribbons': (640, 90)}
for m, x in zip(MASCOTS, (205, 489, 771, 1053)):
    OVERLAYS['mpmenu/%s_0' % m] = OVERLAYS['mpmenu/%s_1' % m] = (x, 400)

# ---------------------------------------------------------------- audio cue names
MUSIC_CUES = ['thefreshseaman_1', 'thefreshseaman_2']
SOUND_CUES = """
ocean shortwhistle crowdcheer golfclap mensclubclap ahh bear bellring carddeal cardflip click
coffeesip cselectsmell dselectsmell fselectsmell mselectsmell femalesigh five four three two
one flameburst goat hammer horse icescrape menucard paper shuffle sniff splash tugboat whoosh
""".split()

# ---------------------------------------------------------------- 5x7 bitmap letters
# Glyphs for ' '..'`' then '{|}~' (lowercase is drawn with the uppercase glyphs): 7 rows each,
# every row a base-32 digit whose 5 bits are the pixels, leftmost pixel = highest bit.
FONT_CHARS = [chr(c) for c in range(32, 97)] + list('{|}~')
FONT = (
    '00000004444404AAA0000AAVAVAA4FKE5U4OP248J3CIK8LID448000024888428422248'
    '04LEL40044V4400000C48000V00000000CC01248G0EHJLPHE4C4444EEH1248VV2421HE'
    '26AIV22VGU11HE68GUHHEV124888EHHEHHEEHHF12C0CC0CC00CC0C48248G84200V0V00'
    '8421248EH12404EH1DLLEEHHVHHHUHHUHHUEHGGGHESIHHHISVGGUGGVVGGUGGGEHGNHHF'
    'HHHVHHHE44444E72222ICHIKOKIHGGGGGGVHRLLHHHHHPLJHHEHHHHHEUHHUGGGEHHHLID'
    'UHHUKIHFGGE11UV444444HHHHHHEHHHHHA4HHHLLLAHHA4AHHHHA4444V1248GVE88888E'
    '0G84210E22222E4AH0000000000V8420000244844244444448442448008L200')
GW, GH, ADV = 5, 7, 6  # glyph width, height, advance (in font pixels)


def glyph_rows(ch):
    ch = ch.upper()
    i = FONT_CHARS.index(ch if ch in FONT_CHARS else '?')
    return [int(d, 32) for d in FONT[i * GH:(i + 1) * GH]]


class Image:
    """RGBA pixels, premultiplied alpha (transparent is 0,0,0,0)."""

    def __init__(self, w, h, rgba=(0, 0, 0, 0)):
        self.w, self.h = w, h
        self.px = bytearray(bytes(rgba) * (w * h))

    def rect(self, x, y, w, h, rgba):
        row = bytes(rgba) * w
        for yy in range(y, y + h):
            o = (yy * self.w + x) * 4
            self.px[o:o + len(row)] = row

    def box(self, x, y, w, h, fill, border):
        self.rect(x, y, w, h, border)
        self.rect(x + 1, y + 1, w - 2, h - 2, fill)

    def text(self, x, y, s, scale, rgba):
        for n, ch in enumerate(s):
            for r, bits in enumerate(glyph_rows(ch)):
                for c in range(GW):
                    if bits & (16 >> c):
                        self.rect(x + (n * ADV + c) * scale, y + r * scale, scale, scale, rgba)


def text_size(s, scale):
    return (len(s) * ADV - 1) * scale, GH * scale


def colours(name):
    """Muted fill colour picked from the name's hash, a lighter border, and a light text colour."""
    h = zlib.crc32(name.encode()) / 2.0 ** 32
    fill = [int(v * 255) for v in colorsys.hsv_to_rgb(h, 0.35, 0.45)]
    border = [int(v + (255 - v) * 0.4) for v in fill]
    return tuple(fill) + (255,), tuple(border) + (255,), (240, 240, 240, 255)


def make_texture(name):
    fill, border, ink = colours(name)
    if name in BACKDROPS:
        img = Image(SCREEN_W, SCREEN_H)
        img.box(0, 0, SCREEN_W, SCREEN_H, fill, border)
        img.text(12, 12, name, 2, ink)
        return img
    if name in OVERLAYS:
        cx, cy = OVERLAYS[name]
        tw, th = text_size(name, 2)
        w, h = tw + 16, th + 16
        img = Image(SCREEN_W, SCREEN_H)
        img.box(cx - w // 2, cy - h // 2, w, h, fill, border)
        img.text(cx - w // 2 + 8, cy - h // 2 + 8, name, 2, ink)
        return img
    tw, th = text_size(name, 1)
    img = Image(tw + 8, th + 8)
    img.box(0, 0, img.w, img.h, fill, border)
    img.text(4, 4, name, 1, ink)
    return img


# ---------------------------------------------------------------- XNB writing
# Type-reader names as XNA 4.0 wrote them; MonoGame's ContentTypeReaderManager maps them.
XNA = ', Version=4.0.0.0, Culture=neutral, PublicKeyToken=842cf8be1de50553'
READER = 'Microsoft.Xna.Framework.Content.'
T2D_READER = READER + 'Texture2DReader, Microsoft.Xna.Framework.Graphics' + XNA
FONT_READERS = [
    READER + 'SpriteFontReader, Microsoft.Xna.Framework.Graphics' + XNA, T2D_READER,
    READER + 'ListReader`1[[Microsoft.Xna.Framework.Rectangle, Microsoft.Xna.Framework' + XNA + ']]',
    READER + 'RectangleReader',
    READER + 'ListReader`1[[System.Char, mscorlib, Version=4.0.0.0, Culture=neutral, '
             'PublicKeyToken=b77a5c561934e089]]',
    READER + 'CharReader',
    READER + 'ListReader`1[[Microsoft.Xna.Framework.Vector3, Microsoft.Xna.Framework' + XNA + ']]',
    READER + 'Vector3Reader',
]


def uleb(n):
    """.NET's 7-bit encoded int."""
    out = bytearray()
    while True:
        b, n = n & 0x7F, n >> 7
        out.append(b | (0x80 if n else 0))
        if not n:
            return bytes(out)


def dotnet_string(s):
    b = s.encode('utf-8')
    return uleb(len(b)) + b


def xnb(readers, body):
    """Uncompressed DesktopGL ('d') XNB, version 5: header, type readers, no shared resources."""
    content = uleb(len(readers)) + b''.join(dotnet_string(r) + struct.pack('<i', 0) for r in readers)
    content += uleb(0) + body
    return b'XNBd' + bytes([5, 0]) + struct.pack('<I', 10 + len(content)) + content


def texture_body(img):
    """Texture2DReader data: SurfaceFormat.Color (0), width, height, 1 level, its bytes."""
    return struct.pack('<5i', 0, img.w, img.h, 1, len(img.px)) + bytes(img.px)


def font_xnb():
    scale, cols = 2, 16
    cw, ch = ADV * scale, (GH + 3) * scale  # cell: glyph plus 1px right and 3px of line gap
    chars = [chr(c) for c in range(32, 127)]
    img = Image(cols * cw, (len(chars) + cols - 1) // cols * ch)
    bounds = []
    for i, c in enumerate(chars):
        x, y = i % cols * cw, i // cols * ch
        img.text(x, y + scale, c, scale, (255, 255, 255, 255))
        bounds.append((x, y, cw, ch))
    rects = lambda rs: uleb(3) + struct.pack('<i', len(rs)) + b''.join(struct.pack('<4i', *r) for r in rs)
    body = uleb(1) + uleb(2) + texture_body(img)
    body += rects(bounds) + rects([(0, 0, cw, ch)] * len(chars))
    body += uleb(5) + struct.pack('<i', len(chars)) + ''.join(chars).encode('ascii')
    body += struct.pack('<if', ch, 0.0)  # line spacing, extra spacing
    body += uleb(7) + struct.pack('<i', len(chars)) + struct.pack('<3f', 0, cw, 0) * len(chars)
    body += b'\x01' + b'?'  # default character
    return xnb(FONT_READERS, body)


# ---------------------------------------------------------------- XACT audio
# One shared silent wave, 16-bit mono, 0.01 s: shorter than a 60 fps frame, so "ocean" (which
# Game1 plays every frame) ends between updates and MonoGame drops its finished cues; with a
# longer wave each replay restarts it and AudioEngine's active-cue list grows every frame.
RATE, SAMPLES = 22050, 220
WAVE_BANK, SOUND_BANK = 'Wave Bank', 'Sound Bank'
CATEGORIES = ['Global', 'Default', 'Music', 'Sounds']  # index = category id used by sounds
VOLUME_0DB = 0xB4  # XACT's volume byte for 0 dB


def name64(s):
    return s.encode('ascii').ljust(64, b'\0')


def xgs():
    """Global settings (format 42): the categories, no variables, RPC curves or DSP presets."""
    cats_off = 77
    names_off = cats_off + 10 * len(CATEGORIES)
    names = b''.join(n.encode('ascii') + b'\0' for n in CATEGORIES)
    end = names_off + len(names)
    head = b'XGSF' + struct.pack('<HHHIIB', 46, 42, 0, 0, 0, 1)
    head += struct.pack('<7H', len(CATEGORIES), 0, 0, 0, 0, 0, 0)
    head += struct.pack('<11I', cats_off, end, 0, 0, 0, 0, names_off, end, 0, 0, 0)
    cats = b''
    for i, n in enumerate(CATEGORIES):
        parent = 0xFFFF if i == 0 else (1 if n == 'Sounds' else 0)
        visibility = 0x3 if n == 'Music' else 0x2  # bit 0 background music, bit 1 public
        # max instances (255 = no limit), fade in/out ms, instance flags, parent, volume, visibility
        cats += struct.pack('<BHHBHBB', 255, 0, 0, 0, parent, VOLUME_0DB, visibility)
    assert len(head) == cats_off
    return head + cats + names


def xwb():
    """In-memory wave bank (version 46) holding one silent PCM wave."""
    data = bytes(SAMPLES * 2)
    fmt = 0 | 1 << 2 | RATE << 5 | 2 << 23 | 1 << 31  # PCM, mono, rate, block align 2, 16-bit
    bank_off, meta_off = 52, 52 + 96
    data_off = meta_off + 24
    head = b'WBND' + struct.pack('<ii', 46, 44)
    segments = [(bank_off, 96), (meta_off, 24), (data_off, 0), (0, 0), (data_off, len(data))]
    head += b''.join(struct.pack('<ii', *s) for s in segments)
    bank = struct.pack('<ii', 0, 1) + name64(WAVE_BANK) + struct.pack('<iiiiq', 24, 64, 4, 0, 0)
    meta = struct.pack('<IIiiii', SAMPLES << 4, fmt, 0, len(data), 0, 0)
    return head + bank + meta + data


def xsb():
    """Sound bank (format 43): one simple cue per name; each cue's sound has one track whose
    clip holds one play-wave event for the silent wave (track 0 of wave bank 0)."""
    cues = [(n, 2) for n in MUSIC_CUES] + [(n, 3) for n in SOUND_CUES]
    names = b''.join(n.encode('ascii') + b'\0' for n, _ in cues)
    wb_off = 74 + 64
    cues_off = wb_off + 64
    sounds_off = cues_off + 5 * len(cues)
    sound_size = 36
    names_off = sounds_off + sound_size * 2
    sounds = b''
    for i, cat in enumerate((2, 3)):  # one sound per category, shared by its cues
        at = sounds_off + sound_size * i
        # flags (complex), category, volume, pitch, priority, filter, 1 clip
        sounds += struct.pack('<BHBhBHB', 1, cat, VOLUME_0DB, 0, 0, 0, 1)
        # clip: volume, offset of its event list, filter flags and frequency
        sounds += struct.pack('<BIHH', VOLUME_0DB, at + 19, 0, 0)
        # 1 event: id 1 (play wave) at time 0, random offset, flags, track, wave bank,
        # loop count, pan angle and arc
        sounds += struct.pack('<BIHBBHBBHH', 1, 1, 0, 0, 0, 0, 0, 0, 0, 0)
    assert len(sounds) == 2 * sound_size
    simple = b''.join(struct.pack('<BI', 0, sounds_off + sound_size * (cat - 2)) for _, cat in cues)
    head = b'SDBK' + struct.pack('<HHHIIB', 46, 43, 0, 0, 0, 1)
    head += struct.pack('<HHHHBHHH', len(cues), 0, 0xFFFF, len(cues), 1, 2, len(names), 0)
    head += struct.pack('<10I', cues_off, 0, names_off, 0, 0, 0, wb_off, 0, 0, sounds_off)
    head += name64(SOUND_BANK)
    assert len(head) == wb_off
    return head + name64(WAVE_BANK) + simple + sounds + names


# ---------------------------------------------------------------- main
def write(path, data):
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, 'wb') as f:
        f.write(data)


def main(argv):
    if len(argv) != 2:
        sys.exit('usage: python3 tools/make_content.py OUTDIR')
    out = argv[1]
    assert len(set(TEXTURES)) == len(TEXTURES), 'duplicate texture name'
    assert set(BACKDROPS) <= set(TEXTURES) and set(OVERLAYS) <= set(TEXTURES)
    for name in TEXTURES:
        body = uleb(1) + texture_body(make_texture(name))
        write(os.path.join(out, *name.split('/')) + '.xnb', xnb([T2D_READER], body))
    write(os.path.join(out, 'CA Traktor.xnb'), font_xnb())
    write(os.path.join(out, 'music', 'audio.xgs'), xgs())
    write(os.path.join(out, 'music', WAVE_BANK + '.xwb'), xwb())
    write(os.path.join(out, 'music', SOUND_BANK + '.xsb'), xsb())
    print('make_content: %d textures, 1 font, %d cues -> %s'
          % (len(TEXTURES), len(MUSIC_CUES) + len(SOUND_CUES), out))


if __name__ == '__main__':
    main(sys.argv)
