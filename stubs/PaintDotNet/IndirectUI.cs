// Stand-in for the image editor host's dialog description (namespace PaintDotNet.IndirectUI): what an
// effect asks its generated dialog to show, kept so the example host can list it. Written from the
// plug-ins' calls.
using System.Collections.Generic;
using System.Linq;
using PaintDotNet.PropertySystem;

namespace PaintDotNet.IndirectUI
{
    public enum PropertyControlType
    {
        Default,
        AngleChooser,
        ColorWheel,
        IncrementButton,
        RadioButton
    }

    public enum WindowHelpContentType
    {
        PlainText,
        CustomViaCallback
    }

    public enum ControlInfoPropertyNames
    {
        WindowHelpContentType,
        WindowHelpContent,
        WindowTitle,
        DialogTitle,
        SubtitleText,
        DisplayName,
        Description,
        DecimalPlaces,
        SliderLargeChange,
        SliderSmallChange,
        UpDownIncrement,
        SliderLargeChangeX,
        SliderLargeChangeY,
        SliderSmallChangeX,
        SliderSmallChangeY,
        UpDownIncrementX,
        UpDownIncrementY,
        StaticImageUnderlay,
        ImageResource,
        UseExponentialScale,
        ControlColors,
        SliderColors,
        SliderSolidColors,
        SliderSystemColors,
        DefaultThumbnailBarColors,
        ButtonText,
        ShowUpDown,
        ShowHeaderLine,
        Multiline,
        DefaultValue,
        MinimumValue,
        IncrementValue,
        SliderSmallChangeVisible,
        SliderShowTickMarks
    }

    /// <summary>How one property's control looks: its type, its settings and its value labels.</summary>
    public class PropertyControlInfo
    {
        internal PropertyControlInfo(Property property)
        {
            Property = property;
        }

        public Property Property { get; }

        public PropertyControlType ControlType { get; set; }

        /// <summary>Any value for any name, as the host's controls take what they understand.</summary>
        public Dictionary<ControlInfoPropertyNames, object> ControlProperties { get; } = new Dictionary<ControlInfoPropertyNames, object>();

        private List<KeyValuePair<object, string>> ValueDisplayNames { get; } = new List<KeyValuePair<object, string>>();

        public void SetValueDisplayName(object value, string displayName)
        {
            ValueDisplayNames.RemoveAll(p => Equals(p.Key, value));
            ValueDisplayNames.Add(new KeyValuePair<object, string>(value, displayName));
        }

        /// <summary>The label set for a value, or null.</summary>
        public string GetValueDisplayName(object value) => ValueDisplayNames.FirstOrDefault(p => Equals(p.Key, value)).Value;
    }

    /// <summary>The generated dialog: one control per property, in the collection's order.</summary>
    public class ControlInfo
    {
        internal ControlInfo(PropertyCollection props)
        {
            Controls = props.Select(p => new PropertyControlInfo(p)).ToList();
        }

        public List<PropertyControlInfo> Controls { get; }

        public PropertyControlInfo FindControlForPropertyName(object propertyName) =>
            Controls.First(c => c.Property.Name.ToString() == propertyName.ToString());

        public void SetPropertyControlValue(object propertyName, ControlInfoPropertyNames name, object value) =>
            FindControlForPropertyName(propertyName).ControlProperties[name] = value;

        public void SetPropertyControlType(object propertyName, PropertyControlType type) =>
            FindControlForPropertyName(propertyName).ControlType = type;
    }
}
