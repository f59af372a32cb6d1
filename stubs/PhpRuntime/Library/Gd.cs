// Replacement for the PHP runtime the compiled class was made for: the GD image functions, handed on to SkiaSharp.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using PHP.Core;
using SkiaSharp;
using Convert = PHP.Core.Convert;

namespace PHP.Library
{
    // A GD true-colour image. Pixels are kept as unpremultiplied BGRA, so colours under full transparency survive
    // as in GD; GD colours are ints with alpha 0 (opaque) .. 127 (transparent) in bits 24-30.
    public sealed class GdImage : PhpResource
    {
        public SKBitmap Bitmap;
        public bool AlphaBlending = true, SaveAlpha, Interlace;
        public int Transparent = -1;

        public GdImage(SKBitmap bitmap) : base("gd") { Bitmap = bitmap; }

        public GdImage(int w, int h) : this(new SKBitmap(new SKImageInfo(w, h, SKColorType.Bgra8888, SKAlphaType.Unpremul))) { }

        public int Width => Bitmap.Width;
        public int Height => Bitmap.Height;
        public Span<uint> Pixels => MemoryMarshal.Cast<byte, uint>(Bitmap.GetPixelSpan());

        public SKPaint Paint(int color) => new SKPaint { Color = new SKColor(Gd.ToPixel(color)), BlendMode = AlphaBlending ? SKBlendMode.SrcOver : SKBlendMode.Src };

        // Sets one pixel the way gdImageSetPixel does: blended over the old one when alpha blending is on.
        public void Put(Span<uint> px, int x, int y, int color)
        {
            if (x < 0 || y < 0 || x >= Width || y >= Height) return;
            int i = y * Width + x;
            px[i] = Gd.ToPixel(AlphaBlending ? Gd.Blend(color, Gd.ToColor(px[i])) : color);
        }

        public override void Close() { Bitmap?.Dispose(); Bitmap = null; base.Close(); }
    }

    public static class Gd
    {
        static readonly int[] fontW = { 5, 6, 7, 8, 9 }, fontH = { 8, 13, 13, 16, 15 };
        static SKTypeface cellFace;

        internal static void RegisterAll()
        {
            void R(string name, Func<object[], object> fn) => PhpFunctionTable.Register(name, fn);
            // functions whose first argument is an image: false with a warning when it is not one
            void I(string name, Func<GdImage, object[], object> fn) => R(name, a =>
            {
                if (a.Length > 0 && a[0] is GdImage g && g.IsValid) return fn(g, a);
                PhpException.Warning(name + "(): supplied argument is not a valid Image resource");
                return false;
            });
            R("getimagesize", GetImageSize);
            R("imagecreatefromjpeg", a => CreateFrom(a, "imagecreatefromjpeg", SKEncodedImageFormat.Jpeg, "JPEG"));
            R("imagecreatefrompng", a => CreateFrom(a, "imagecreatefrompng", SKEncodedImageFormat.Png, "PNG"));
            R("imagecreatefromgif", a => CreateFrom(a, "imagecreatefromgif", SKEncodedImageFormat.Gif, "GIF"));
            R("imagecreatefromwbmp", CreateFromWbmp);
            R("imagecreatetruecolor", a =>
            {
                int w = Int(a, 0), h = Int(a, 1);
                if (w <= 0 || h <= 0) { PhpException.Warning("imagecreatetruecolor(): Invalid image dimensions"); return false; }
                var g = new GdImage(w, h);
                g.Pixels.Fill(0xFF000000);
                return g;
            });
            I("imagesx", (g, a) => g.Width);
            I("imagesy", (g, a) => g.Height);
            I("imagedestroy", (g, a) => { g.Close(); return true; });
            // The interlace flag is only stored and returned here, and Save never uses it, whereas
            // GD writes an interlaced PNG or a progressive JPEG when the flag is set.
            I("imageinterlace", (g, a) => { if (At(a, 1) != null) g.Interlace = Int(a, 1) != 0; return g.Interlace ? 1 : 0; });
            I("imagealphablending", (g, a) => { g.AlphaBlending = Convert.ObjectToBoolean(At(a, 1)); return true; });
            I("imagesavealpha", (g, a) => { g.SaveAlpha = Convert.ObjectToBoolean(At(a, 1)); return true; });
            I("imagecolortransparent", (g, a) => { if (At(a, 1) != null) g.Transparent = Int(a, 1); return g.Transparent; });
            I("imagecolorallocate", (g, a) => (Int(a, 1) << 16) + (Int(a, 2) << 8) + Int(a, 3));
            I("imagecolorallocatealpha", (g, a) => (Int(a, 4) << 24) + (Int(a, 1) << 16) + (Int(a, 2) << 8) + Int(a, 3));
            I("imagecolorat", (g, a) =>
            {
                int x = Int(a, 1), y = Int(a, 2);
                if (x >= 0 && y >= 0 && x < g.Width && y < g.Height) return ToColor(g.Pixels[y * g.Width + x]);
                PhpException.Notice($"imagecolorat(): {x},{y} is out of bounds");
                return false;
            });
            I("imagefill", (g, a) => { Fill(g, Int(a, 1), Int(a, 2), Int(a, 3)); return true; });
            I("imagefilledrectangle", (g, a) =>
            {
                int x1 = Int(a, 1), y1 = Int(a, 2), x2 = Int(a, 3), y2 = Int(a, 4), c = Int(a, 5);
                var px = g.Pixels;
                for (int y = Math.Max(0, Math.Min(y1, y2)); y <= Math.Min(g.Height - 1, Math.Max(y1, y2)); y++)
                    for (int x = Math.Max(0, Math.Min(x1, x2)); x <= Math.Min(g.Width - 1, Math.Max(x1, x2)); x++) g.Put(px, x, y, c);
                return true;
            });
            I("imagecopy", (g, a) => Copy(g, a, -1));
            I("imagecopymerge", (g, a) => Copy(g, a, Int(a, 8)));
            I("imagecopyresampled", (g, a) =>
            {
                if (!(At(a, 1) is GdImage s && s.IsValid)) { PhpException.Warning("imagecopyresampled(): supplied argument is not a valid Image resource"); return false; }
                int dw = Int(a, 6), dh = Int(a, 7), sw = Int(a, 8), sh = Int(a, 9);
                // high quality as Skia takes it: cubic (Mitchell) when enlarging, linear with mipmaps when reducing; 1:1 exact
                var sampling = dw == sw && dh == sh ? new SKSamplingOptions(SKFilterMode.Nearest)
                    : dw >= sw && dh >= sh ? new SKSamplingOptions(SKCubicResampler.Mitchell) : new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear);
                using (var img = SKImage.FromBitmap(s.Bitmap))
                using (var c = new SKCanvas(g.Bitmap))
                using (var p = new SKPaint { BlendMode = g.AlphaBlending ? SKBlendMode.SrcOver : SKBlendMode.Src })
                    c.DrawImage(img, SKRect.Create(Int(a, 4), Int(a, 5), sw, sh), SKRect.Create(Int(a, 2), Int(a, 3), dw, dh), sampling, p);
                return true;
            });
            I("imagejpeg", (g, a) => Save(g, a, "imagejpeg", false));
            I("imagepng", (g, a) => Save(g, a, "imagepng", true));
            R("imagefontwidth", a => fontW[Math.Clamp(Int(a, 0), 1, 5) - 1]);
            R("imagefontheight", a => fontH[Math.Clamp(Int(a, 0), 1, 5) - 1]);
            I("imagestring", ImageString);
            I("imagettftext", TtfText);
        }

        static object At(object[] a, int i) => i < a.Length && a[i] != Arg.Default ? a[i] : null;
        static int Int(object[] a, int i) => Convert.ObjectToInteger(At(a, i));

        // GD colour int <-> stored pixel (0xAARRGGBB with 8-bit alpha), with GD's own 7-bit/8-bit alpha mapping
        internal static uint ToPixel(int c) { int a = c >> 24 & 127; return (uint)(255 - ((a << 1) + (a >> 6))) << 24 | (uint)c & 0xFFFFFF; }
        internal static int ToColor(uint p) => (127 - (int)(p >> 25)) << 24 | (int)(p & 0xFFFFFF);

        // gdAlphaBlend(dst, src)
        internal static int Blend(int src, int dst)
        {
            int sa = src >> 24 & 127, da = dst >> 24 & 127;
            if (sa == 0 || da == 127) return src;
            if (sa == 127) return dst;
            int sw = 127 - sa, dw = (127 - da) * sa / 127, tw = sw + dw;
            int C(int sh) => ((src >> sh & 255) * sw + (dst >> sh & 255) * dw) / tw;
            return sa * da / 127 << 24 | C(16) << 16 | C(8) << 8 | C(0);
        }

        static byte[] Read(string fn, string path)
        {
            // Only local files are read here, while PHP opens the path through its stream
            // wrappers, so URLs and other wrapper paths that PHP accepts fail in this stub with
            // the warning below.
            try { return File.ReadAllBytes(path); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                PhpException.Warning($"{fn}({path}): failed to open stream: {(File.Exists(path) ? e.Message : "No such file or directory")}");
                return null;
            }
        }

        static object GetImageSize(object[] a)
        {
            string path = Convert.ObjectToString(At(a, 0));
            byte[] d = Read("getimagesize", path);
            if (d == null) return false;
            int w, h, type, bits = 0, ch = 0;
            string mime;
            using (var codec = SKCodec.Create(new MemoryStream(d)))
            {
                if (codec == null)
                {
                    if (!WbmpHeader(d, out w, out h, out _)) return false;
                    type = 15; mime = "image/vnd.wap.wbmp";
                }
                else
                {
                    w = codec.Info.Width; h = codec.Info.Height;
                    switch (codec.EncodedFormat)
                    {
                        case SKEncodedImageFormat.Gif: type = 1; mime = "image/gif"; bits = (d[10] & 7) + 1; ch = 3; break;
                        case SKEncodedImageFormat.Jpeg:
                            type = 2; mime = "image/jpeg";
                            for (int p = 2; p + 9 < d.Length && d[p] == 0xFF; p += 2 + (d[p + 2] << 8 | d[p + 3]))
                            {
                                int m = d[p + 1];
                                if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) { bits = d[p + 4]; ch = d[p + 9]; break; }
                            }
                            break;
                        case SKEncodedImageFormat.Png: type = 3; mime = "image/png"; bits = d[24]; break;
                        case SKEncodedImageFormat.Bmp: type = 6; mime = "image/x-ms-bmp"; bits = BitConverter.ToUInt16(d, BitConverter.ToInt32(d, 14) == 12 ? 24 : 28); break;
                        case SKEncodedImageFormat.Wbmp: type = 15; mime = "image/vnd.wap.wbmp"; break;
                        // Formats other than GIF, JPEG, PNG, BMP and WBMP give false here,
                        // although PHP's getimagesize also reports others, such as WebP, that Skia
                        // can decode.
                        default: return false;
                    }
                }
            }
            var r = new PhpArray { w, h, type, $"width=\"{w}\" height=\"{h}\"" };
            if (bits != 0) r["bits"] = bits;
            if (ch != 0) r["channels"] = ch;
            r["mime"] = mime;
            return r;
        }

        static object CreateFrom(object[] a, string fn, SKEncodedImageFormat format, string name)
        {
            string path = Convert.ObjectToString(At(a, 0));
            byte[] d = Read(fn, path);
            if (d == null) return false;
            SKBitmap bm = null;
            using (var codec = SKCodec.Create(new MemoryStream(d)))
                if (codec != null && codec.EncodedFormat == format)
                    bm = SKBitmap.Decode(codec, new SKImageInfo(codec.Info.Width, codec.Info.Height, SKColorType.Bgra8888, SKAlphaType.Unpremul));
            // Every decoded file becomes a true-colour image in this stub, whereas GD loads a GIF
            // as a palette image with its transparent index.
            if (bm != null) return new GdImage(bm);
            PhpException.Warning($"{fn}(): '{path}' is not a valid {name} file");
            return false;
        }

        // WBMP type 0: multi-byte int type (0), header bytes (continued while bit 7 is set), width, height, rows of 1-bit pixels
        static bool WbmpHeader(byte[] d, out int w, out int h, out int p)
        {
            p = 0;
            int Mbi(ref int q)
            {
                int v = 0, b;
                do { if (q >= d.Length || v > 1 << 20) return -1; b = d[q++]; v = v << 7 | b & 0x7F; } while ((b & 0x80) != 0);
                return v;
            }
            w = h = -1;
            if (Mbi(ref p) != 0) return false;
            do { if (p >= d.Length) return false; } while ((d[p++] & 0x80) != 0);
            w = Mbi(ref p); h = Mbi(ref p);
            return w > 0 && h > 0 && p + (long)(w + 7) / 8 * h <= d.Length;
        }

        static object CreateFromWbmp(object[] a)
        {
            string path = Convert.ObjectToString(At(a, 0));
            byte[] d = Read("imagecreatefromwbmp", path);
            if (d == null) return false;
            if (!WbmpHeader(d, out int w, out int h, out int p))
            {
                PhpException.Warning($"imagecreatefromwbmp(): '{path}' is not a valid WBMP file");
                return false;
            }
            var g = new GdImage(w, h);
            var px = g.Pixels;
            int row = (w + 7) / 8;
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    px[y * w + x] = (d[p + y * row + x / 8] >> (7 - x % 8) & 1) == 1 ? 0xFFFFFFFF : 0xFF000000;
            return g;
        }

        // gdImageFill: replaces the contiguous region of the colour at (x, y), without alpha blending
        static void Fill(GdImage g, int x, int y, int color)
        {
            int w = g.Width, h = g.Height;
            if (x < 0 || y < 0 || x >= w || y >= h) return;
            var px = g.Pixels;
            uint oc = px[y * w + x], nc = ToPixel(color);
            if (oc == nc) return;
            var todo = new System.Collections.Generic.Stack<(int, int)>();
            todo.Push((x, y));
            while (todo.Count > 0)
            {
                var (cx, cy) = todo.Pop();
                int row = cy * w, l = cx, r = cx;
                if (px[row + cx] != oc) continue;
                while (l > 0 && px[row + l - 1] == oc) l--;
                while (r < w - 1 && px[row + r + 1] == oc) r++;
                for (int i = l; i <= r; i++)
                {
                    px[row + i] = nc;
                    if (cy > 0 && px[row - w + i] == oc && (i == l || px[row - w + i - 1] != oc)) todo.Push((i, cy - 1));
                    if (cy < h - 1 && px[row + w + i] == oc && (i == l || px[row + w + i - 1] != oc)) todo.Push((i, cy + 1));
                }
            }
        }

        // imagecopy (pct < 0) and imagecopymerge: (dst, src, dst_x, dst_y, src_x, src_y, src_w, src_h[, pct]);
        // the source's transparent colour is skipped, merged pixels come out opaque as in GD
        static object Copy(GdImage dst, object[] a, int pct)
        {
            if (!(At(a, 1) is GdImage src && src.IsValid)) { PhpException.Warning((pct < 0 ? "imagecopy" : "imagecopymerge") + "(): supplied argument is not a valid Image resource"); return false; }
            int dx = Int(a, 2), dy = Int(a, 3), sx = Int(a, 4), sy = Int(a, 5), w = Int(a, 6), h = Int(a, 7);
            uint[] sp = src.Pixels.ToArray();
            var dp = dst.Pixels;
            int Mix(int s, int d, int sh) => (int)((s >> sh & 255) * (pct / 100.0) + (d >> sh & 255) * ((100 - pct) / 100.0)) << sh;
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int X = sx + x, Y = sy + y, tx = dx + x, ty = dy + y;
                    if (X < 0 || Y < 0 || X >= src.Width || Y >= src.Height || tx < 0 || ty < 0 || tx >= dst.Width || ty >= dst.Height) continue;
                    int c = ToColor(sp[Y * src.Width + X]);
                    if (c == src.Transparent) continue;
                    if (pct >= 0)
                    {
                        int e = ToColor(dp[ty * dst.Width + tx]);
                        c = Mix(c, e, 16) | Mix(c, e, 8) | Mix(c, e, 0);
                    }
                    dst.Put(dp, tx, ty, c);
                }
            return true;
        }

        // imagejpeg(im, file = null, quality = 75), imagepng(im, file = null, level = -1): to the file, or to the output
        static object Save(GdImage g, object[] a, string fn, bool png)
        {
            string file = At(a, 1) == null ? null : Convert.ObjectToString(At(a, 1));
            int q = At(a, 2) == null ? -1 : Int(a, 2);
            if (png && (q < -1 || q > 9)) { PhpException.Warning(fn + "(): Invalid compression level"); return false; }
            // without imagesavealpha GD writes RGB only; the transparent colour, if any, becomes fully transparent
            SKBitmap opaque = null;
            if (png && !g.SaveAlpha)
            {
                opaque = new SKBitmap(g.Bitmap.Info);
                var px = MemoryMarshal.Cast<byte, uint>(opaque.GetPixelSpan());
                g.Pixels.CopyTo(px);
                uint tr = g.Transparent < 0 ? uint.MaxValue : (uint)g.Transparent & 0xFFFFFF;
                for (int i = 0; i < px.Length; i++) px[i] = (px[i] & 0xFFFFFF) == tr ? tr : px[i] | 0xFF000000;
            }
            byte[] data;
            using (var pm = (opaque ?? g.Bitmap).PeekPixels())
            using (var enc = png ? pm.Encode(new SKPngEncoderOptions(SKPngEncoderFilterFlags.AllFilters, q < 0 ? 6 : q))
                : pm.Encode(new SKJpegEncoderOptions(q < 0 ? 75 : Math.Min(q, 100), SKJpegEncoderDownsample.Downsample420, SKJpegEncoderAlphaOption.Ignore)))
                data = enc.ToArray();
            opaque?.Dispose();
            if (string.IsNullOrEmpty(file))
            {
                var o = ScriptContext.CurrentContext.Output;
                o.Flush();
                if (o is StreamWriter sw) sw.BaseStream.Write(data);
                else if (o == Console.Out) using (var s = Console.OpenStandardOutput()) s.Write(data);
                else o.Write(Encoding.Latin1.GetString(data));
                return true;
            }
            try { File.WriteAllBytes(file, data); return true; }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                PhpException.Warning($"{fn}(): Unable to open '{file}' for writing");
                return false;
            }
        }

        // The built-in fonts are drawn with a font file of the machine, fitted into GD's character cells.
        static SKTypeface CellFace()
        {
            if (cellFace != null) return cellFace;
            string f = null;
            try
            {
                foreach (var pattern in new[] { "DejaVuSansMono.ttf", "DejaVuSans*.ttf" })
                    if ((f = Directory.EnumerateFiles("/usr/share/fonts", pattern, SearchOption.AllDirectories).FirstOrDefault()) != null) break;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { }
            return cellFace = (f == null ? null : SKTypeface.FromFile(f)) ?? SKTypeface.Default;
        }

        // imagestring(im, font, x, y, text, color): top-left of the first cell at (x, y), one cell per character
        static object ImageString(GdImage g, object[] a)
        {
            int n = Math.Clamp(Int(a, 1), 1, 5) - 1, cw = fontW[n], chh = fontH[n], x = Int(a, 2), y = Int(a, 3);
            string text = Convert.ObjectToString(At(a, 4));
            using var font = new SKFont(CellFace(), chh) { Edging = SKFontEdging.Alias };
            font.Size = chh * chh / (font.Metrics.Descent - font.Metrics.Ascent);
            float adv = font.MeasureText("M");
            if (adv > cw) font.ScaleX = cw / adv;
            float baseline = y - font.Metrics.Ascent;
            using var paint = g.Paint(Int(a, 5));
            using var c = new SKCanvas(g.Bitmap);
            for (int i = 0; i < text.Length; i++)
                c.DrawText(text[i].ToString(), x + i * cw + (cw - font.MeasureText(text[i].ToString())) / 2, baseline, SKTextAlign.Left, font, paint);
            return true;
        }

        // imagettftext(im, size, angle, x, y, color, fontfile, text): size in points at 96 dpi, baseline origin at (x, y),
        // angle in degrees counter-clockwise, a negative colour turns antialiasing off; returns the 8-int bounding box
        static object TtfText(GdImage g, object[] a)
        {
            double size = Convert.ObjectToDouble(At(a, 1)), angle = Convert.ObjectToDouble(At(a, 2));
            int x = Int(a, 3), y = Int(a, 4), color = Int(a, 5);
            string path = Convert.ObjectToString(At(a, 6)), text = Convert.ObjectToString(At(a, 7));
            using var face = File.Exists(path) ? SKTypeface.FromFile(path) : null;
            if (face == null) { PhpException.Warning("imagettftext(): Could not find/open font"); return false; }
            using var font = new SKFont(face, (float)(size * 96 / 72)) { Edging = color < 0 ? SKFontEdging.Alias : SKFontEdging.Antialias };
            font.MeasureText(text, out SKRect b);
            using (var paint = g.Paint(Math.Abs(color)))
            using (var c = new SKCanvas(g.Bitmap))
            {
                c.Translate(x, y);
                c.RotateDegrees((float)-angle);
                // The text is drawn as one line, whereas GD's imagettftext starts a new line at
                // each newline character in the text.
                c.DrawText(text, 0, 0, SKTextAlign.Left, font, paint);
            }
            double r = angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            var box = new PhpArray();
            foreach (var (px, py) in new[] { (b.Left, b.Bottom), (b.Right, b.Bottom), (b.Right, b.Top), (b.Left, b.Top) })
            {
                box.Add((int)Math.Round(x + px * cos + py * sin));
                box.Add((int)Math.Round(y - px * sin + py * cos));
            }
            return box;
        }
    }
}
