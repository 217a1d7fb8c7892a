// The example host's command line: lists a plug-in's effects, or renders one on a PNG (see the README).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using PaintDotNet;
using PaintDotNet.Effects;

namespace EffectHost
{
    public static class Program
    {
        private const string Usage = "usage: EffectHost <plug-in.dll> [<in.png> <out.png> [Name=Value ...] [--primary=RRGGBB] [--secondary=RRGGBB] [--brush=N] [--selection=X,Y,W,H] [--dialog]]";

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1 && args.Length < 3)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            if (!File.Exists(args[0]))
            {
                Console.Error.WriteLine($"{args[0]}: no such file");
                return 2;
            }
            List<Effect> effects = Host.LoadEffects(args[0]);
            if (effects.Count == 0)
            {
                Console.Error.WriteLine($"{args[0]} holds no effect");
                return 1;
            }
            if (args.Length == 1)
            {
                foreach (Effect e in effects)
                {
                    Host.List(e, Console.Out);
                }
                return 0;
            }
            try
            {
                HostSettings settings = ParseSettings(args.Skip(3));
                Surface output = Host.Run(effects[0], Host.LoadPng(args[1]), settings);
                if (output == null)
                {
                    Console.WriteLine("Cancelled: nothing written.");
                    return 0;
                }
                Host.SavePng(output, args[2]);
                Console.WriteLine($"Wrote {args[2]} ({effects[0].Name}).");
                return 0;
            }
            catch (ArgumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 2;
            }
        }

        private static HostSettings ParseSettings(IEnumerable<string> args)
        {
            HostSettings settings = new HostSettings();
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                string name = eq < 0 ? arg : arg.Substring(0, eq), value = eq < 0 ? "" : arg.Substring(eq + 1);
                try
                {
                    switch (name)
                    {
                        case "--primary": settings.PrimaryColor = ParseColor(value); break;
                        case "--secondary": settings.SecondaryColor = ParseColor(value); break;
                        case "--brush": settings.BrushWidth = float.Parse(value, CultureInfo.InvariantCulture); break;
                        case "--dialog": settings.ShowDialog = true; break;
                        case "--selection":
                            int[] r = value.Split(',').Select(int.Parse).ToArray();
                            if (r.Length != 4)
                            {
                                throw new FormatException();
                            }
                            settings.Selection = new Rectangle(r[0], r[1], r[2], r[3]);
                            break;
                        default:
                            if (eq < 0 || name.StartsWith("--"))
                            {
                                throw new ArgumentException($"unknown option {arg}\n{Usage}");
                            }
                            settings.Values.Add(new KeyValuePair<string, string>(name, value));
                            break;
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    throw new ArgumentException($"{value} is not a value for {name}");
                }
            }
            return settings;
        }

        /// <summary>
        /// Only six hex digits with no alpha are read, so colours given on the command line are
        /// opaque, whereas Paint.NET's primary and secondary colours may be partly transparent.
        /// </summary>
        private static ColorBgra ParseColor(string rrggbb) => ColorBgra.FromOpaqueInt32(int.Parse(rrggbb, NumberStyles.HexNumber));
    }
}
