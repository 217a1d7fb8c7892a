// Stand-in for the image editor host's application services (namespace PaintDotNet.AppModel), written
// from the plug-ins' calls; the example host provides implementations.
using System.Collections.Generic;
using System.Windows.Forms;

namespace PaintDotNet.AppModel
{
    public interface IPalettesService
    {
        IReadOnlyList<ColorBgra> CurrentPalette { get; }
    }

    public interface IShellService
    {
        void LaunchUrl(IWin32Window owner, string url);
    }
}
