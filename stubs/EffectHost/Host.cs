// The example host's core: it plays the image editor's part for a plug-in assembly, as the real host
// would, through the stand-in API in stubs/PaintDotNet. The tests render through this same code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.AppModel;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace EffectHost
{
    /// <summary>What the user has chosen in the host: colours, brush, selection and the effect's values.</summary>
    public class HostSettings
    {
        public ColorBgra PrimaryColor = ColorBgra.Black;
        public ColorBgra SecondaryColor = ColorBgra.White;
        public float BrushWidth = 2;
        public Rectangle? Selection;
        public List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();
        public bool ShowDialog;
    }

    public static class Host
    {
        /// <summary>Creates every effect that the plug-in assembly holds.</summary>
        public static List<Effect> LoadEffects(string path)
        {
            Assembly assembly = Assembly.LoadFrom(path);
            return assembly.GetTypes()
                .Where(t => typeof(Effect).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(t => t.FullName)
                .Select(t => (Effect)Activator.CreateInstance(t))
                .ToList();
        }

        /// <summary>The host's palette: 96 colours, 12 hues in 8 shades.</summary>
        public static IReadOnlyList<ColorBgra> DefaultPalette()
        {
            List<ColorBgra> palette = new List<ColorBgra>();
            for (int shade = 0; shade < 8; shade++)
            {
                for (int hue = 0; hue < 12; hue++)
                {
                    palette.Add(FromHsv(hue * 30, shade < 4 ? 0.25 + shade * 0.25 : 1, shade < 4 ? 1 : 1 - (shade - 3) * 0.15));
                }
            }
            return palette;
        }

        private static ColorBgra FromHsv(double h, double s, double v)
        {
            double c = v * s, x = c * (1 - Math.Abs(h / 60 % 2 - 1)), m = v - c;
            double[] rgb = h < 60 ? new[] { c, x, 0 } : h < 120 ? new[] { x, c, 0 } : h < 180 ? new[] { 0, c, x }
                : h < 240 ? new[] { 0, x, c } : h < 300 ? new[] { x, 0, c } : new[] { c, 0, x };
            return ColorBgra.FromBgr((byte)Math.Round((rgb[2] + m) * 255), (byte)Math.Round((rgb[1] + m) * 255), (byte)Math.Round((rgb[0] + m) * 255));
        }

        private class PalettesService : IPalettesService
        {
            public IReadOnlyList<ColorBgra> CurrentPalette { get; } = DefaultPalette();
        }

        /// <summary>No browser here: the address is printed.</summary>
        private class ShellService : IShellService
        {
            public void LaunchUrl(IWin32Window owner, string url) => Console.WriteLine("Open in a browser: " + url);
        }

        /// <summary>Hands the effect its environment and services, as the host does before building its properties.</summary>
        public static void Prepare(Effect effect, Surface source, HostSettings settings)
        {
            // Selections here are only rectangles, cut down to the picture's bounds. Unlike
            // Paint.NET, where a selection can have any outline, an effect never sees a shape here
            // other than its own bounding rectangle.
            Rectangle selection = Rectangle.Intersect(settings.Selection ?? source.Bounds, source.Bounds);
            if (selection.Width <= 0 || selection.Height <= 0)
            {
                throw new ArgumentException($"the selection {settings.Selection} holds no pixel of the {source.Width}x{source.Height} picture");
            }
            effect.EnvironmentParameters = new EffectEnvironmentParameters(settings.PrimaryColor, settings.SecondaryColor,
                settings.BrushWidth, source, new PdnRegion(selection));
            EffectServices services = new EffectServices();
            services.Add<IPalettesService>(new PalettesService());
            services.Add<IShellService>(new ShellService());
            effect.Services = services;
        }

        /// <summary>
        /// The token to render with: for a property-based effect, its defaults with the given values set
        /// through its rules; for an effect with its own dialog, the dialog's starting token, or the one it
        /// ends with when shown (null if cancelled).
        /// </summary>
        public static EffectConfigToken CreateToken(Effect effect, HostSettings settings)
        {
            if (effect is PropertyBasedEffect pbe)
            {
                PropertyCollection props = pbe.CreatePropertyCollection();
                pbe.CreateConfigUI(props);
                PropertyBasedEffectConfigToken token = new PropertyBasedEffectConfigToken(props);
                foreach (KeyValuePair<string, string> value in settings.Values)
                {
                    if (!token.Properties.Contains(value.Key))
                    {
                        throw new ArgumentException($"{effect.Name} has no property named {value.Key}");
                    }
                    Property property = token.GetProperty(value.Key);
                    property.Value = ParseValue(property, value.Value);
                }
                return token;
            }
            if (settings.Values.Count > 0)
            {
                throw new ArgumentException($"{effect.Name} is set through its own dialog: use --dialog");
            }
            using (EffectConfigDialog dialog = effect.CreateConfigDialog())
            {
                dialog.LoadToken(null);
                if (settings.ShowDialog && dialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                return dialog.EffectToken;
            }
        }

        private static object ParseValue(Property property, string text)
        {
            try
            {
                switch (property)
                {
                    case Int32Property _:
                        return text.StartsWith("#") ? int.Parse(text.Substring(1), NumberStyles.HexNumber) : int.Parse(text, CultureInfo.InvariantCulture);
                    case DoubleProperty _:
                        return double.Parse(text, CultureInfo.InvariantCulture);
                    case BooleanProperty _:
                        return bool.Parse(text);
                    case DoubleVectorProperty _:
                        string[] xy = text.Split(',');
                        if (xy.Length != 2)
                        {
                            throw new FormatException();
                        }
                        return Pair.Create(double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture));
                    case StaticListChoiceProperty choice:
                        return choice.ValueChoices.FirstOrDefault(c => ChoiceName(c) == text)
                            ?? throw new ArgumentException($"{text} is not one of {property.Name}'s choices: {string.Join(", ", choice.ValueChoices.Select(ChoiceName))}");
                    default:
                        return text;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                throw new ArgumentException($"{text} is not a value for {property.Name}");
            }
        }

        private static string ChoiceName(object choice) => choice is FontFamily font ? font.Name : choice.ToString();

        /// <summary>
        /// Renders the effect over the selection as the host does: dst starts as a copy of the source, the
        /// effect gets its render info and then all of the selection in one Render call, and pixels outside
        /// the selection are kept from the source.
        /// </summary>
        public static Surface Render(Effect effect, EffectConfigToken token, Surface source)
        {
            Rectangle selection = effect.EnvironmentParameters.GetSelection(source.Bounds).GetBoundsInt();
            Surface dst = new Surface(source.Width, source.Height);
            dst.CopySurface(source);
            using (RenderArgs dstArgs = new RenderArgs(dst))
            using (RenderArgs srcArgs = new RenderArgs(source))
            {
                effect.SetRenderInfo(token, dstArgs, srcArgs);
                // Unlike Paint.NET, which splits the selection into many rectangles and passes
                // parts of that list to Render across several threads, this host makes a single
                // call with one rectangle on the calling thread.
                effect.Render(token, dstArgs, srcArgs, new[] { selection }, 0, 1);
            }
            for (int y = 0; y < dst.Height; y++)
            {
                for (int x = 0; x < dst.Width; x++)
                {
                    // Only pixels outside the rectangle are put back from the source. Paint.NET
                    // instead clips the result to the selection's own outline, which can be any
                    // shape.
                    if (!selection.Contains(x, y))
                    {
                        dst[x, y] = source[x, y];
                    }
                }
            }
            return dst;
        }

        /// <summary>Prepare, token and render in one: the whole of a run. Null if the dialog was cancelled.</summary>
        public static Surface Run(Effect effect, Surface source, HostSettings settings)
        {
            Prepare(effect, source, settings);
            EffectConfigToken token = CreateToken(effect, settings);
            return token == null ? null : Render(effect, token, source);
        }

        public static unsafe Surface LoadPng(string path)
        {
            using (Bitmap image = new Bitmap(path))
            {
                Surface surface = new Surface(image.Width, image.Height);
                BitmapData data = image.LockBits(surface.Bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < surface.Height; y++)
                {
                    ColorBgra* row = (ColorBgra*)(data.Scan0 + y * data.Stride);
                    for (int x = 0; x < surface.Width; x++)
                    {
                        surface[x, y] = row[x];
                    }
                }
                image.UnlockBits(data);
                return surface;
            }
        }

        public static void SavePng(Surface surface, string path)
        {
            using (Bitmap alias = surface.CreateAliasedBitmap())
            {
                alias.Save(path, ImageFormat.Png);
            }
        }

        /// <summary>Writes what the host shows of each effect: menu entry, plug-in info, dialog and help.</summary>
        public static void List(Effect effect, TextWriter w)
        {
            if (effect.EnvironmentParameters == null)
            {
                // Effects read their environment while building their properties: the defaults, on a blank picture.
                Prepare(effect, new Surface(400, 300), new HostSettings());
            }
            w.WriteLine($"Effect: {effect.Name} ({effect.GetType().FullName})");
            w.WriteLine($"  Submenu: {effect.SubMenuName ?? "(none)"}");
            PluginSupportInfoAttribute attribute = effect.GetType().GetCustomAttribute<PluginSupportInfoAttribute>();
            if (attribute != null)
            {
                IPluginSupportInfo info = (IPluginSupportInfo)Activator.CreateInstance(attribute.Type);
                w.WriteLine($"  Plug-in info ({attribute.Type.FullName}, shown as \"{attribute.DisplayName}\"):");
                w.WriteLine($"    Author: {info.Author}");
                w.WriteLine($"    Copyright: {info.Copyright}");
                w.WriteLine($"    Display name: {info.DisplayName}");
                w.WriteLine($"    Version: {info.Version}");
                w.WriteLine($"    Website: {info.WebsiteUri}");
            }
            if (!(effect is PropertyBasedEffect pbe))
            {
                w.WriteLine("  Configured through its own dialog (--dialog opens it).");
                return;
            }
            PropertyCollection props = pbe.CreatePropertyCollection();
            ControlInfo ui = pbe.CreateConfigUI(props);
            PropertyCollection window = pbe.CreateWindowProperties();
            foreach (ControlInfoPropertyNames name in new[] { ControlInfoPropertyNames.WindowTitle, ControlInfoPropertyNames.DialogTitle, ControlInfoPropertyNames.SubtitleText })
            {
                if (!string.IsNullOrEmpty((string)window[name].Value))
                {
                    w.WriteLine($"  {name}: {window[name].Value}");
                }
            }
            w.WriteLine("  Properties:");
            foreach (PropertyControlInfo control in ui.Controls)
            {
                Property p = control.Property;
                string label = control.ControlProperties.TryGetValue(ControlInfoPropertyNames.DisplayName, out object l) ? (string)l : p.Name.ToString();
                w.Write($"    {p.Name} \"{label}\" {p.GetType().Name} default {Show(p.DefaultValue)}");
                switch (p)
                {
                    case Int32Property i: w.Write($", {i.MinValue} to {i.MaxValue}"); break;
                    case DoubleProperty d: w.Write($", {d.MinValue} to {d.MaxValue}"); break;
                    case DoubleVectorProperty v: w.Write($", ({v.MinValue}) to ({v.MaxValue})"); break;
                    case StaticListChoiceProperty c:
                        w.Write(", choices: " + string.Join(", ", c.ValueChoices.Select(v => ChoiceName(v) + (control.GetValueDisplayName(v) is string s ? $" \"{s}\"" : ""))));
                        break;
                }
                if (control.ControlType != PropertyControlType.Default)
                {
                    w.Write($", {control.ControlType}");
                }
                if (p.ReadOnly)
                {
                    w.Write(", read-only");
                }
                w.WriteLine();
                if (control.ControlProperties.TryGetValue(ControlInfoPropertyNames.Description, out object description) && !string.IsNullOrEmpty((string)description))
                {
                    w.WriteLine($"      {description}");
                }
            }
            w.WriteLine($"  Help ({window[ControlInfoPropertyNames.WindowHelpContentType].Value}):");
            foreach (string line in ((string)window[ControlInfoPropertyNames.WindowHelpContent].Value).Split('\n'))
            {
                w.WriteLine("    " + line.TrimEnd('\r'));
            }
        }

        private static string Show(object value) => value is FontFamily font ? font.Name : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
