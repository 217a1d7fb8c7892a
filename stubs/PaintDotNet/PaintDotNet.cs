// Stand-in for the image editor host's core types (namespace PaintDotNet). The host itself can't be had
// here; these are written from the plug-ins' calls (see the README) and do the real pixel work.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PaintDotNet
{
    public interface IPluginSupportInfo
    {
        string Author { get; }
        string Copyright { get; }
        string DisplayName { get; }
        Version Version { get; }
        Uri WebsiteUri { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginSupportInfoAttribute : Attribute
    {
        public PluginSupportInfoAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; }

        public string DisplayName { get; set; }
    }

    /// <summary>A 32-bit pixel in the memory order B, G, R, A, which is GDI+'s Format32bppArgb.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct ColorBgra
    {
        [FieldOffset(0)] public byte B;
        [FieldOffset(1)] public byte G;
        [FieldOffset(2)] public byte R;
        [FieldOffset(3)] public byte A;
        [FieldOffset(0)] public uint Bgra;

        public static ColorBgra FromBgra(byte b, byte g, byte r, byte a)
        {
            ColorBgra c = default;
            c.B = b;
            c.G = g;
            c.R = r;
            c.A = a;
            return c;
        }

        public static ColorBgra FromBgr(byte b, byte g, byte r) => FromBgra(b, g, r, 255);

        public static uint BgraToUInt32(int b, int g, int r, int a) => (uint)b | ((uint)g << 8) | ((uint)r << 16) | ((uint)a << 24);

        public static ColorBgra FromOpaqueInt32(int color)
        {
            ColorBgra c = default;
            c.Bgra = (uint)color | 0xFF000000;
            return c;
        }

        public static int ToOpaqueInt32(ColorBgra color) => (int)(color.Bgra & 0xFFFFFF);

        public int ToOpaqueInt32() => ToOpaqueInt32(this);

        /// <summary>The mean of count colours, each channel weighted by alpha.</summary>
        public static unsafe ColorBgra Blend(ColorBgra* colors, int count)
        {
            if (count <= 0)
            {
                return default;
            }
            long a = 0, b = 0, g = 0, r = 0;
            for (int i = 0; i < count; i++)
            {
                a += colors[i].A;
                b += colors[i].B * colors[i].A;
                g += colors[i].G * colors[i].A;
                r += colors[i].R * colors[i].A;
            }
            if (a == 0)
            {
                return default;
            }
            return FromBgra((byte)(b / a), (byte)(g / a), (byte)(r / a), (byte)(a / count));
        }

        public static ColorBgra White => FromBgr(255, 255, 255);
        public static ColorBgra Black => FromBgr(0, 0, 0);
        public static ColorBgra Red => FromBgr(0, 0, 255);
        public static ColorBgra Green => FromBgr(0, 128, 0);
        public static ColorBgra Blue => FromBgr(255, 0, 0);
        public static ColorBgra Yellow => FromBgr(0, 255, 255);
        public static ColorBgra OrangeRed => FromBgr(0, 69, 255);
        public static ColorBgra LightPink => FromBgr(193, 182, 255);
        public static ColorBgra LightGreen => FromBgr(144, 238, 144);
        public static ColorBgra LightBlue => FromBgr(230, 216, 173);
        public static ColorBgra DarkBlue => FromBgr(139, 0, 0);

        public static implicit operator Color(ColorBgra c) => Color.FromArgb(c.A, c.R, c.G, c.B);

        public static implicit operator ColorBgra(Color c) => FromBgra(c.B, c.G, c.R, c.A);

        public static bool operator ==(ColorBgra a, ColorBgra b) => a.Bgra == b.Bgra;

        public static bool operator !=(ColorBgra a, ColorBgra b) => a.Bgra != b.Bgra;

        public override bool Equals(object obj) => obj is ColorBgra c && c.Bgra == Bgra;

        public override int GetHashCode() => (int)Bgra;
    }

    /// <summary>BGRA pixels in unmanaged memory, rows contiguous, that a Bitmap can alias.</summary>
    public sealed unsafe class Surface : IDisposable
    {
        private IntPtr scan0;

        public Surface(int width, int height)
        {
            Width = width;
            Height = height;
            scan0 = Marshal.AllocHGlobal(Stride * height);
            for (long i = 0; i < (long)width * height; i++)
            {
                ((uint*)scan0)[i] = 0;
            }
        }

        public int Width { get; }
        public int Height { get; }
        internal int Stride => Width * 4;
        public Rectangle Bounds => new Rectangle(0, 0, Width, Height);

        public ColorBgra this[int x, int y]
        {
            get
            {
                CheckPoint(x, y);
                return *GetPointAddressUnchecked(x, y);
            }
            set
            {
                CheckPoint(x, y);
                *GetPointAddressUnchecked(x, y) = value;
            }
        }

        private void CheckPoint(int x, int y)
        {
            if (x < 0 || y < 0 || x >= Width || y >= Height)
            {
                throw new ArgumentOutOfRangeException(nameof(x), $"({x}, {y}) is outside the surface");
            }
        }

        public ColorBgra* GetPointAddressUnchecked(int x, int y) => (ColorBgra*)scan0 + (long)y * Width + x;

        public ColorBgra* GetPointAddress(int x, int y)
        {
            CheckPoint(x, y);
            return GetPointAddressUnchecked(x, y);
        }

        public ColorBgra GetPointUnchecked(int x, int y) => *GetPointAddressUnchecked(x, y);

        /// <summary>Bilinear sample; a transparent pixel where the point lies outside the surface.</summary>
        public ColorBgra GetBilinearSample(float x, float y)
        {
            if (!(x >= 0 && y >= 0 && x < Width && y < Height))
            {
                return default;
            }
            return Sample(x, y, (v, n) => Math.Min(v, n - 1));
        }

        public ColorBgra GetBilinearSampleWrapped(float x, float y)
        {
            if (float.IsNaN(x) || float.IsInfinity(x) || float.IsNaN(y) || float.IsInfinity(y))
            {
                return default;
            }
            return Sample(x, y, (v, n) => ((v % n) + n) % n);
        }

        public ColorBgra GetBilinearSampleClamped(float x, float y)
        {
            if (float.IsNaN(x) || float.IsNaN(y))
            {
                return default;
            }
            x = Math.Max(0, Math.Min(x, Width - 1));
            y = Math.Max(0, Math.Min(y, Height - 1));
            return Sample(x, y, (v, n) => Math.Max(0, Math.Min(v, n - 1)));
        }

        private ColorBgra Sample(float x, float y, Func<int, int, int> fit)
        {
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float fx = x - x0, fy = y - y0;
            ColorBgra c00 = GetPointUnchecked(fit(x0, Width), fit(y0, Height));
            ColorBgra c10 = GetPointUnchecked(fit(x0 + 1, Width), fit(y0, Height));
            ColorBgra c01 = GetPointUnchecked(fit(x0, Width), fit(y0 + 1, Height));
            ColorBgra c11 = GetPointUnchecked(fit(x0 + 1, Width), fit(y0 + 1, Height));
            float w00 = (1 - fx) * (1 - fy), w10 = fx * (1 - fy), w01 = (1 - fx) * fy, w11 = fx * fy;
            float a = c00.A * w00 + c10.A * w10 + c01.A * w01 + c11.A * w11;
            if (a <= 0)
            {
                return default;
            }
            byte Channel(byte v00, byte v10, byte v01, byte v11) =>
                (byte)Math.Round((v00 * c00.A * w00 + v10 * c10.A * w10 + v01 * c01.A * w01 + v11 * c11.A * w11) / a);
            return ColorBgra.FromBgra(Channel(c00.B, c10.B, c01.B, c11.B), Channel(c00.G, c10.G, c01.G, c11.G),
                Channel(c00.R, c10.R, c01.R, c11.R), (byte)Math.Round(a));
        }

        public Surface Clone()
        {
            Surface copy = new Surface(Width, Height);
            copy.CopySurface(this);
            return copy;
        }

        public void CopySurface(Surface source) => CopySurface(source, Point.Empty, source.Bounds);

        public void CopySurface(Surface source, Point dstOffset, Rectangle sourceRoi)
        {
            Rectangle roi = Rectangle.Intersect(sourceRoi, source.Bounds);
            for (int y = roi.Top; y < roi.Bottom; y++)
            {
                int dy = y - sourceRoi.Top + dstOffset.Y;
                for (int x = roi.Left; x < roi.Right; x++)
                {
                    int dx = x - sourceRoi.Left + dstOffset.X;
                    if (dx >= 0 && dy >= 0 && dx < Width && dy < Height)
                    {
                        *GetPointAddressUnchecked(dx, dy) = source.GetPointUnchecked(x, y);
                    }
                }
            }
        }

        public Bitmap CreateAliasedBitmap() => CreateAliasedBitmap(Bounds);

        public Bitmap CreateAliasedBitmap(Rectangle bounds)
        {
            bounds.Intersect(Bounds);
            return new Bitmap(bounds.Width, bounds.Height, Stride, PixelFormat.Format32bppArgb, (IntPtr)GetPointAddressUnchecked(bounds.X, bounds.Y));
        }

        public void Dispose()
        {
            if (scan0 != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(scan0);
                scan0 = IntPtr.Zero;
            }
        }
    }

    /// <summary>The selection; the example host only makes rectangular ones.</summary>
    public sealed class PdnRegion
    {
        private readonly Rectangle bounds;

        public PdnRegion(Rectangle bounds)
        {
            this.bounds = bounds;
        }

        public Rectangle GetBoundsInt() => bounds;

        public bool IsVisible(int x, int y) => bounds.Contains(x, y);
    }

    public sealed unsafe class RenderArgs : IDisposable
    {
        private Bitmap bitmap;
        private Graphics graphics;

        public RenderArgs(Surface surface)
        {
            Surface = surface;
        }

        public Surface Surface { get; }

        public Rectangle Bounds => Surface.Bounds;

        /// <summary>Draws straight into the surface's pixels; the same object on every access.</summary>
        public Graphics Graphics
        {
            get
            {
                if (graphics == null)
                {
                    // Premultiplied, so that GDI+ under Mono draws straight into the pixels rather than into
                    // a copy; the two agree wherever the surface is opaque.
                    bitmap = new Bitmap(Surface.Width, Surface.Height, Surface.Stride, PixelFormat.Format32bppPArgb, (IntPtr)Surface.GetPointAddressUnchecked(0, 0));
                    graphics = Graphics.FromImage(bitmap);
                }
                return graphics;
            }
        }

        public void Dispose()
        {
            graphics?.Dispose();
            bitmap?.Dispose();
            graphics = null;
            bitmap = null;
        }
    }

    public static class Int32Util
    {
        public static byte ClampToByte(int x) => (byte)(x < 0 ? 0 : x > 255 ? 255 : x);
    }

    public static class Pair
    {
        public static Pair<T1, T2> Create<T1, T2>(T1 first, T2 second) => new Pair<T1, T2>(first, second);
    }

    public struct Pair<T1, T2>
    {
        public Pair(T1 first, T2 second)
        {
            First = first;
            Second = second;
        }

        public T1 First { get; }
        public T2 Second { get; }

        public override string ToString() => $"{First}, {Second}";
    }

    public sealed class ImageResource
    {
        private ImageResource()
        {
        }

        /// <summary>
        /// The image is dropped in this stub, so the resource holds nothing and the example host
        /// can't show it, unlike the host's class, which keeps the image for its dialog to draw.
        /// </summary>
        public static ImageResource FromImage(Image image) => new ImageResource();
    }

    /// <summary>The host's theme renderer for tool strips; here a plain renderer.</summary>
    public class ThemeRenderer : ToolStripProfessionalRenderer
    {
        public ThemeRenderer(Color foreColor, Color backColor)
        {
        }
    }
}
