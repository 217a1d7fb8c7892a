// Stand-in for the image editor host's effect API (namespace PaintDotNet.Effects), written from the
// plug-ins' calls. The host-facing members (SetRenderInfo, CreatePropertyCollection and the like) are
// what the example host, stubs/EffectHost, uses to play the host's part.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.AppModel;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace PaintDotNet.Effects
{
    [Flags]
    public enum EffectFlags
    {
        Configurable = 1
    }

    public static class SubmenuNames
    {
        public static string Color => "Color";
        public static string Distort => "Distort";
        public static string Noise => "Noise";
        public static string Render => "Render";
        public static string Stylize => "Stylize";
    }

    /// <summary>What the host tells an effect about the image and the user's tools.</summary>
    public class EffectEnvironmentParameters
    {
        private readonly PdnRegion selection;

        public EffectEnvironmentParameters(ColorBgra primaryColor, ColorBgra secondaryColor, float brushWidth, Surface sourceSurface, PdnRegion selection)
        {
            PrimaryColor = primaryColor;
            SecondaryColor = secondaryColor;
            BrushWidth = brushWidth;
            SourceSurface = sourceSurface;
            this.selection = selection;
        }

        public ColorBgra PrimaryColor { get; }
        public ColorBgra SecondaryColor { get; }
        public float BrushWidth { get; }
        public Surface SourceSurface { get; }

        /// <summary>The selection, clipped to the given bounds.</summary>
        public PdnRegion GetSelection(Rectangle boundingRect) => new PdnRegion(Rectangle.Intersect(selection.GetBoundsInt(), boundingRect));
    }

    /// <summary>The host's services, looked up by interface.</summary>
    public class EffectServices
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void Add<T>(T service) => services[typeof(T)] = service;

        public T GetService<T>() => services.TryGetValue(typeof(T), out object service) ? (T)service : default;
    }

    public class Effect
    {
        public Effect(string name, Image image, string subMenuName, EffectFlags flags)
        {
            Name = name;
            SubMenuName = subMenuName;
        }

        public string Name { get; }
        public string SubMenuName { get; }

        public EffectEnvironmentParameters EnvironmentParameters { get; set; }

        public EffectServices Services { get; set; }

        public bool IsCancelRequested { get; }

        public virtual EffectConfigDialog CreateConfigDialog() => null;

        /// <summary>Called by the host once per token, before any Render call.</summary>
        public void SetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs) => OnSetRenderInfo(parameters, dstArgs, srcArgs);

        protected virtual void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
        }

        public virtual void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
        }
    }

    public abstract class PropertyBasedEffect : Effect
    {
        protected PropertyBasedEffect(string name, Image image, string subMenuName, EffectFlags flags)
            : base(name, image, subMenuName, flags)
        {
        }

        protected RenderArgs DstArgs { get; private set; }
        protected RenderArgs SrcArgs { get; private set; }

        public PropertyCollection CreatePropertyCollection() => OnCreatePropertyCollection();

        public ControlInfo CreateConfigUI(PropertyCollection props) => OnCreateConfigUI(props);

        /// <summary>The dialog window's own settings (title, help), as the effect customises them.</summary>
        public PropertyCollection CreateWindowProperties()
        {
            PropertyCollection props = new PropertyCollection(new List<Property>
            {
                StaticListChoiceProperty.CreateForEnum(ControlInfoPropertyNames.WindowHelpContentType, WindowHelpContentType.PlainText, false),
                new StringProperty(ControlInfoPropertyNames.WindowHelpContent, string.Empty),
                new StringProperty(ControlInfoPropertyNames.WindowTitle, Name),
                new StringProperty(ControlInfoPropertyNames.DialogTitle, string.Empty),
                new StringProperty(ControlInfoPropertyNames.SubtitleText, string.Empty)
            });
            OnCustomizeConfigUIWindowProperties(props);
            return props;
        }

        protected abstract PropertyCollection OnCreatePropertyCollection();

        protected virtual ControlInfo OnCreateConfigUI(PropertyCollection props) => CreateDefaultConfigUI(props);

        public static ControlInfo CreateDefaultConfigUI(PropertyCollection props) => new ControlInfo(props);

        protected virtual void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
        }

        protected sealed override void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            DstArgs = dstArgs;
            SrcArgs = srcArgs;
            OnSetRenderInfo((PropertyBasedEffectConfigToken)parameters, dstArgs, srcArgs);
        }

        protected virtual void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
        }

        public sealed override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            OnRender(rois, startIndex, length);
        }

        protected virtual void OnRender(Rectangle[] rois, int startIndex, int length)
        {
        }
    }

    public class EffectConfigToken : ICloneable
    {
        public EffectConfigToken()
        {
        }

        protected EffectConfigToken(EffectConfigToken copyMe)
        {
        }

        public virtual object Clone() => MemberwiseClone();
    }

    /// <summary>A token whose values are the effect's properties, with the collection's rules.</summary>
    public class PropertyBasedEffectConfigToken : EffectConfigToken
    {
        public PropertyBasedEffectConfigToken(PropertyCollection props)
        {
            Properties = props.Clone();
        }

        protected PropertyBasedEffectConfigToken(PropertyBasedEffectConfigToken copyMe)
            : base(copyMe)
        {
            Properties = copyMe.Properties.Clone();
        }

        public PropertyCollection Properties { get; }

        public Property GetProperty(object name) => Properties[name];

        public T GetProperty<T>(object name) where T : Property => (T)Properties[name];

        public override object Clone() => new PropertyBasedEffectConfigToken(this);
    }

    /// <summary>An effect's own dialog. The host creates it, calls LoadToken, shows it, and renders with EffectToken.</summary>
    public class EffectConfigDialog : Form
    {
        protected EffectConfigToken theEffectToken;
        private bool loading;

        public EffectConfigToken EffectToken => theEffectToken;

        private bool useAppThemeColors;

        /// <summary>When set, the dialog takes the host's colours (here the system's) over those its designer code set.</summary>
        public bool UseAppThemeColors
        {
            get => useAppThemeColors;
            set
            {
                useAppThemeColors = value;
                if (value)
                {
                    ForeColor = SystemColors.ControlText;
                    BackColor = SystemColors.Control;
                }
            }
        }

        /// <summary>Makes the dialog's starting token, then loads the controls from a copy of the given token, or of that one.</summary>
        public void LoadToken(EffectConfigToken token)
        {
            InitialInitToken();
            if (token != null)
            {
                theEffectToken = (EffectConfigToken)token.Clone();
            }
            // Loading sets the controls one by one, and their handlers call FinishTokenUpdate, which must not
            // read half-loaded controls back into the token.
            loading = true;
            try
            {
                InitDialogFromToken((EffectConfigToken)theEffectToken.Clone());
            }
            finally
            {
                loading = false;
            }
        }

        protected virtual void InitialInitToken()
        {
        }

        protected virtual void InitTokenFromDialog()
        {
        }

        protected virtual void InitDialogFromToken(EffectConfigToken effectToken)
        {
        }

        public void FinishTokenUpdate()
        {
            if (!loading)
            {
                InitTokenFromDialog();
            }
        }
    }
}
