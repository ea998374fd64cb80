// Placeholder art/sound generator for Dungeon Deeper.
// Reads tools/ContentPlaceholders/manifest.txt and writes blank MonoGame DesktopGL content that
// Content.Load<T> accepts: Texture2D (transparent, 1-pixel opaque outline per frame), SoundEffect
// (0.1 s of silent PCM), Song (.xnb + a copy of the silent .ogg seed). SpriteFonts are only described
// here (.spritefont + an MGCB response file); Content.targets runs MGCB on them.
//
// Usage: ContentPlaceholders <manifest> <outDir> [--ogg <seed.ogg>] [--font <file.ttf>] [--fonts <dir>] [--items <file>]
//   Writes outDir/<layer>/<name>.xnb (and .ogg for songs). Layer 0 holds the first spelling of a path,
//   layer 1 the next one that differs only in case ("Font/x", "font/x"), and so on: MSBuild treats
//   such paths as one item, so Content.targets links each layer to Content/ separately.
//   The fonts dir gets f<i>.spritefont and fonts.mgcb, whose MGCB output goes to the layers too.
//   The items file (default outDir.items.proj) lists every output with Link="Content/<name>.xnb"
//   for Content.targets, which cannot build such items itself (MSBuild batching ignores case).
// Manifest lines (blank and '#' lines are skipped; names are Content-relative, '/'-separated):
//   t <width> <height> <name>   Texture2D
//   s <name>                    SoundEffect
//   m <name>                    Song
//   f <size> <name>             SpriteFont
using System.Text;

static class Program
{
    static int Main(string[] args)
    {
        var pos = new List<string>();
        string? ogg = null, font = null, fontsDir = null, items = null;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--ogg": ogg = args[++i]; break;
                case "--font": font = args[++i]; break;
                case "--fonts": fontsDir = args[++i]; break;
                case "--items": items = args[++i]; break;
                default: pos.Add(args[i]); break;
            }
        }
        if (pos.Count != 2)
        {
            Console.Error.WriteLine("usage: ContentPlaceholders <manifest> <outDir> [--ogg <seed.ogg>] [--font <file.ttf>] [--fonts <dir>] [--items <file>]");
            return 2;
        }
        string outDir = Path.GetFullPath(pos[1]);
        ogg ??= Path.Combine(Path.GetDirectoryName(Path.GetFullPath(pos[0]))!, "silence.ogg");
        font ??= "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
        fontsDir = Path.GetFullPath(fontsDir ?? Path.Combine(outDir, "..", "fonts"));

        var fonts = new List<(string Name, int Size)>();
        int count = 0, lineNo = 0;
        foreach (var raw in File.ReadLines(pos[0]))
        {
            lineNo++;
            var line = raw.Trim();
            if (line.Length == 0 || line[0] == '#') continue;
            var p = line.Split(' ', 2);
            var rest = p.Length > 1 ? p[1] : "";
            try
            {
                switch (p[0])
                {
                    case "t":
                        var q = rest.Split(' ', 3);
                        var name = CheckName(q[2]);
                        WriteTexture(Target(outDir, name, ".xnb"), int.Parse(q[0]), int.Parse(q[1]), name);
                        break;
                    case "s":
                        WriteSound(Target(outDir, CheckName(rest), ".xnb"));
                        break;
                    case "m":
                        var song = Target(outDir, CheckName(rest), ".xnb");
                        var oggCopy = Target(outDir, rest, ".ogg");
                        if (Path.GetDirectoryName(oggCopy) != Path.GetDirectoryName(song)) throw new FormatException("song name clash");
                        File.Copy(ogg, oggCopy, true);
                        WriteSong(song, Path.GetFileNameWithoutExtension(song) + ".ogg", 1000);
                        break;
                    case "f":
                        var f = rest.Split(' ', 2);
                        fonts.Add((CheckName(f[1]), int.Parse(f[0])));
                        break;
                    default:
                        throw new FormatException($"unknown type '{p[0]}'");
                }
            }
            catch (Exception e) when (e is FormatException or IndexOutOfRangeException)
            {
                Console.Error.WriteLine($"{pos[0]}({lineNo}): error: {e.Message}: {raw}");
                return 1;
            }
            count++;
        }
        WriteFonts(fontsDir, outDir, font, fonts);
        WriteItems(items ?? outDir + ".items.proj", outDir);
        Console.WriteLine($"ContentPlaceholders: {count} assets ({fonts.Count} fonts for MGCB) -> {outDir}");
        return 0;
    }

    static string CheckName(string name)
    {
        if (name.Length == 0 || name.StartsWith('/') || name.Contains('\\') || name.Split('/').Any(s => s is "" or "." or ".."))
            throw new FormatException($"bad asset name '{name}'");
        return name;
    }

    static readonly HashSet<string> Names = new(StringComparer.Ordinal);
    static readonly List<string> Outputs = new();
    static readonly Dictionary<string, int> Layers = new(StringComparer.OrdinalIgnoreCase);

    // "<layer>/<name><ext>": the first layer where no other name differs from this one only in case.
    static string Layered(string name, string ext)
    {
        if (!Names.Add(name + ext)) throw new FormatException($"duplicate asset '{name}'");
        Layers.TryGetValue(name + ext, out int layer);
        Layers[name + ext] = layer + 1;
        Outputs.Add($"{layer}/{name}{ext}");
        return Outputs[^1];
    }

    static string Target(string outDir, string name, string ext)
    {
        var path = Path.Combine(outDir, Layered(name, ext));
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        return path;
    }

    // XNB container: "XNB", platform 'd' (DesktopGL), version 5, no flags, total size,
    // the type reader list, no shared resources, then the primary object (reader index 1).
    static void WriteXnb(string path, string[] readers, Action<BinaryWriter> body)
    {
        using var ms = new MemoryStream();
        using (var w = new BinaryWriter(ms, Encoding.UTF8, true))
        {
            w.Write(Encoding.ASCII.GetBytes("XNBd"));
            w.Write((byte)5);
            w.Write((byte)0);
            w.Write(0); // size, patched below
            w.Write7BitEncodedInt(readers.Length);
            foreach (var r in readers)
            {
                w.Write("Microsoft.Xna.Framework.Content." + r);
                w.Write(0);
            }
            w.Write7BitEncodedInt(0);
            w.Write7BitEncodedInt(1);
            body(w);
            w.Seek(6, SeekOrigin.Begin);
            w.Write((int)ms.Length);
        }
        File.WriteAllBytes(path, ms.ToArray());
    }

    // Texture2D, SurfaceFormat.Color, one mip level. Transparent except a 1-pixel outline around each
    // frame: a strip w x h with w a multiple of h is taken as w/h square frames (sprite sheets).
    static void WriteTexture(string path, int w, int h, string name)
    {
        if (w <= 0 || h <= 0) throw new FormatException("bad texture size");
        int cell = w > h && w % h == 0 ? h : w;
        var (r, g, b) = ColorFor(name);
        var px = new byte[w * h * 4];
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
                if (y == 0 || y == h - 1 || x % cell == 0 || x % cell == cell - 1)
                {
                    int i = (y * w + x) * 4;
                    px[i] = r; px[i + 1] = g; px[i + 2] = b; px[i + 3] = 255;
                }
        WriteXnb(path, ["Texture2DReader"], bw =>
        {
            bw.Write(0); // SurfaceFormat.Color
            bw.Write(w);
            bw.Write(h);
            bw.Write(1); // mip levels
            bw.Write(px.Length);
            bw.Write(px);
        });
    }

    // A bright colour that stays the same for a name, so neighbouring placeholders can be told apart.
    static (byte, byte, byte) ColorFor(string name)
    {
        uint hash = 2166136261;
        foreach (char c in name) hash = (hash ^ c) * 16777619;
        double hue = hash % 360 / 60.0;
        byte x = (byte)(255 * (1 - Math.Abs(hue % 2 - 1)));
        return ((int)hue) switch
        {
            0 => (255, x, 0), 1 => (x, 255, 0), 2 => (0, 255, x),
            3 => (0, x, 255), 4 => (x, 0, 255), _ => (255, 0, x),
        };
    }

    // SoundEffect: WAVEFORMATEX (PCM, mono, 16-bit, 22050 Hz), 0.1 s of silence, loop over all of it.
    static void WriteSound(string path)
    {
        const int rate = 22050, samples = rate / 10;
        WriteXnb(path, ["SoundEffectReader"], w =>
        {
            w.Write(18);          // format size
            w.Write((short)1);    // WAVE_FORMAT_PCM
            w.Write((short)1);    // channels
            w.Write(rate);
            w.Write(rate * 2);    // bytes per second
            w.Write((short)2);    // block align
            w.Write((short)16);   // bits per sample
            w.Write((short)0);    // extra size
            w.Write(samples * 2);
            w.Write(new byte[samples * 2]);
            w.Write(0);           // loop start
            w.Write(samples);     // loop length
            w.Write(100);         // duration, ms
        });
    }

    // Song: file name relative to the .xnb, then the duration (ms) as an Int32Reader object.
    static void WriteSong(string path, string songFile, int durationMs)
    {
        WriteXnb(path, ["SongReader", "Int32Reader"], w =>
        {
            w.Write(songFile);
            w.Write7BitEncodedInt(2);
            w.Write(durationMs);
        });
    }

    // One .spritefont per font (DejaVu by file path, printable ASCII, '*' for anything else)
    // and an MGCB response file that builds them all into outDir. Sources get numbered names and the
    // output name is given per file, as MGCB would merge "Font/x" and "font/x" into one.
    static void WriteFonts(string dir, string outDir, string fontFile, List<(string Name, int Size)> fonts)
    {
        Directory.CreateDirectory(Path.Combine(dir, "obj"));
        var rsp = new StringBuilder();
        rsp.AppendLine("# MGCB response file written by the placeholder generator (fonts only).");
        rsp.AppendLine($"/workingDir:{dir}");
        rsp.AppendLine($"/outputDir:{outDir}");
        rsp.AppendLine($"/intermediateDir:{Path.Combine(dir, "obj")}");
        rsp.AppendLine("/platform:DesktopGL");
        rsp.AppendLine("/importer:FontDescriptionImporter");
        rsp.AppendLine("/processor:FontDescriptionProcessor");
        rsp.AppendLine("/processorParam:TextureFormat=Color");
        for (int i = 0; i < fonts.Count; i++)
        {
            var (name, size) = fonts[i];
            File.WriteAllText(Path.Combine(dir, $"f{i}.spritefont"), $"""
                <?xml version="1.0" encoding="utf-8"?>
                <!-- Placeholder font for Dungeon Deeper, written by the placeholder generator. -->
                <XnaContent xmlns:Graphics="Microsoft.Xna.Framework.Content.Pipeline.Graphics">
                  <Asset Type="Graphics:FontDescription">
                    <FontName>{System.Security.SecurityElement.Escape(fontFile)}</FontName>
                    <Size>{size}</Size>
                    <Spacing>0</Spacing>
                    <UseKerning>true</UseKerning>
                    <Style>Regular</Style>
                    <DefaultCharacter>*</DefaultCharacter>
                    <CharacterRegions>
                      <CharacterRegion><Start>&#32;</Start><End>&#126;</End></CharacterRegion>
                    </CharacterRegions>
                  </Asset>
                </XnaContent>

                """);
            rsp.AppendLine($"/build:f{i}.spritefont;{Layered(name, ".xnb")}");
        }
        File.WriteAllText(Path.Combine(dir, "fonts.mgcb"), rsp.ToString());
    }

    // An MSBuild project whose target "Items" returns every output with its Content/ link.
    static void WriteItems(string file, string outDir)
    {
        static string Esc(string v) => System.Security.SecurityElement.Escape(
            string.Concat(v.Select(c => "%$@';?*()".Contains(c) ? $"%{(int)c:X2}" : c.ToString())));
        var sb = new StringBuilder();
        sb.AppendLine("<!-- Written by the placeholder content generator: the files Content.targets copies to Content/. -->");
        sb.AppendLine("<Project>\n  <ItemGroup>");
        foreach (var o in Outputs)
            sb.AppendLine($"    <F Include=\"{Esc(Path.Combine(outDir, o))}\" Link=\"{Esc("Content/" + o[(o.IndexOf('/') + 1)..])}\" />");
        sb.AppendLine("  </ItemGroup>\n  <Target Name=\"Items\" Returns=\"@(F)\" />\n</Project>");
        File.WriteAllText(file, sb.ToString());
    }
}
