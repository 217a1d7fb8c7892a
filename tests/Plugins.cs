using System;
using System.Drawing;
using System.IO;
using System.Linq;
using EffectHost;
using PaintDotNet;
using PaintDotNet.Effects;
using Xunit;

// The dialogs' WinForms controls under Mono don't bear being made on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Loads a plug-in from beside the tests through the example host, and makes pictures to render on.</summary>
    public static class Plugins
    {
        public static Effect Load(string assemblyName) =>
            Host.LoadEffects(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName + ".dll")).Single();

        /// <summary>An opaque picture: red grows with x, green with y, blue with both.</summary>
        public static Surface Gradient(int width, int height)
        {
            Surface s = new Surface(width, height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    s[x, y] = ColorBgra.FromBgr((byte)((x + y) * 255 / (width + height - 2)), (byte)(y * 255 / (height - 1)), (byte)(x * 255 / (width - 1)));
                }
            }
            return s;
        }

        /// <summary>
        /// Renders over a selection away from the origin, then on that part of the picture cut out alone,
        /// and counts the selection's pixels that differ between the two.
        /// </summary>
        public static int CropDifferences(string assemblyName, Surface src, Rectangle selection, HostSettings settings)
        {
            settings.Selection = selection;
            Surface whole = Host.Run(Load(assemblyName), src, settings);
            Surface crop = new Surface(selection.Width, selection.Height);
            crop.CopySurface(src, Point.Empty, selection);
            settings.Selection = null;
            Surface alone = Host.Run(Load(assemblyName), crop, settings);
            int differ = 0;
            for (int y = 0; y < selection.Height; y++)
            {
                for (int x = 0; x < selection.Width; x++)
                {
                    if (whole[x + selection.Left, y + selection.Top] != alone[x, y])
                    {
                        differ++;
                    }
                }
            }
            return differ;
        }

        public static HostSettings Settings(params string[] values) => new HostSettings
        {
            Values = values.Select(v => v.Split(new[] { '=' }, 2)).Select(kv => new System.Collections.Generic.KeyValuePair<string, string>(kv[0], kv[1])).ToList()
        };
    }
}
