using System;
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

        public static HostSettings Settings(params string[] values) => new HostSettings
        {
            Values = values.Select(v => v.Split(new[] { '=' }, 2)).Select(kv => new System.Collections.Generic.KeyValuePair<string, string>(kv[0], kv[1])).ToList()
        };
    }
}
