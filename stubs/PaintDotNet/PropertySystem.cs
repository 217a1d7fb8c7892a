// Stand-in for the image editor host's property system (namespace PaintDotNet.PropertySystem): typed
// properties with ranges, a collection that keys them by name and applies its rules, written from the
// plug-ins' calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PaintDotNet.PropertySystem
{
    public abstract class Property
    {
        private object value;

        protected Property(object name, object defaultValue)
        {
            Name = name;
            DefaultValue = defaultValue;
            value = defaultValue;
        }

        /// <summary>The key the plug-in gave, usually one of its enum members; compared by name.</summary>
        public object Name { get; }

        public object DefaultValue { get; }

        /// <summary>Set by the collection's rules; the host's dialog doesn't let a read-only value change.</summary>
        public bool ReadOnly { get; internal set; }

        internal PropertyCollection Owner { get; set; }

        public object Value
        {
            get => value;
            // This stub lets a read-only property take a new value, while the host's Property
            // throws instead.
            set
            {
                object checkedValue = Validate(value);
                if (!Equals(checkedValue, this.value))
                {
                    this.value = checkedValue;
                    Owner?.OnValueChanged(this);
                }
            }
        }

        /// <summary>Returns the value as the property holds it, or throws if it is out of range.</summary>
        protected virtual object Validate(object newValue) => newValue;

        internal Property Clone()
        {
            Property copy = (Property)MemberwiseClone();
            copy.Owner = null;
            return copy;
        }
    }

    public abstract class Property<T> : Property
    {
        protected Property(object name, T defaultValue)
            : base(name, defaultValue)
        {
        }

        public new T Value
        {
            get => (T)base.Value;
            set => base.Value = value;
        }

        protected override object Validate(object newValue) => (T)newValue;
    }

    /// <summary>A property with a range; a default outside it is clamped, a value outside it is refused.</summary>
    public abstract class ScalarProperty<T> : Property<T> where T : IComparable<T>
    {
        protected ScalarProperty(object name, T defaultValue, T minValue, T maxValue)
            : base(name, Clamp(defaultValue, minValue, maxValue))
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public T MinValue { get; }
        public T MaxValue { get; }

        private static T Clamp(T v, T min, T max) => v.CompareTo(min) < 0 ? min : v.CompareTo(max) > 0 ? max : v;

        protected override object Validate(object newValue)
        {
            T v = (T)Convert.ChangeType(newValue, typeof(T));
            if (v.CompareTo(MinValue) < 0 || v.CompareTo(MaxValue) > 0)
            {
                throw new ArgumentOutOfRangeException(Name.ToString(), v, $"{Name} must be from {MinValue} to {MaxValue}");
            }
            return v;
        }
    }

    public sealed class Int32Property : ScalarProperty<int>
    {
        public Int32Property(object name, int defaultValue, int minValue, int maxValue)
            : base(name, defaultValue, minValue, maxValue)
        {
        }
    }

    public sealed class DoubleProperty : ScalarProperty<double>
    {
        public DoubleProperty(object name, double defaultValue, double minValue, double maxValue)
            : base(name, defaultValue, minValue, maxValue)
        {
        }
    }

    public sealed class BooleanProperty : Property<bool>
    {
        public BooleanProperty(object name, bool val)
            : base(name, val)
        {
        }
    }

    public sealed class StringProperty : Property<string>
    {
        public StringProperty(object name, string defaultValue)
            : this(name, defaultValue, int.MaxValue)
        {
        }

        public StringProperty(object name, string defaultValue, int maxLength)
            : base(name, defaultValue)
        {
            MaxLength = maxLength;
        }

        private int MaxLength { get; }

        protected override object Validate(object newValue)
        {
            string s = (string)newValue;
            if (s.Length > MaxLength)
            {
                throw new ArgumentOutOfRangeException(Name.ToString(), s, $"{Name} takes at most {MaxLength} characters");
            }
            return s;
        }
    }

    public sealed class DoubleVectorProperty : Property<Pair<double, double>>
    {
        public DoubleVectorProperty(object name, Pair<double, double> defaultValue, Pair<double, double> minValue, Pair<double, double> maxValue)
            : base(name, defaultValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public Pair<double, double> MinValue { get; }
        public Pair<double, double> MaxValue { get; }

        protected override object Validate(object newValue)
        {
            Pair<double, double> v = (Pair<double, double>)newValue;
            if (v.First < MinValue.First || v.First > MaxValue.First || v.Second < MinValue.Second || v.Second > MaxValue.Second)
            {
                throw new ArgumentOutOfRangeException(Name.ToString(), v, $"{Name} must be from ({MinValue}) to ({MaxValue})");
            }
            return v;
        }
    }

    /// <summary>A choice among fixed values; Value is the chosen element itself, such as a boxed enum member.</summary>
    public sealed class StaticListChoiceProperty : Property
    {
        public StaticListChoiceProperty(object name, object[] valueChoices, int defaultChoiceIndex, bool b)
            : base(name, valueChoices[defaultChoiceIndex])
        {
            ValueChoices = valueChoices;
        }

        public object[] ValueChoices { get; }

        public static StaticListChoiceProperty CreateForEnum<TEnum>(object name, TEnum defaultValue, bool b) where TEnum : struct
        {
            object[] choices = Enum.GetValues(typeof(TEnum)).Cast<object>().ToArray();
            return new StaticListChoiceProperty(name, choices, Array.IndexOf(choices, defaultValue), b);
        }

        protected override object Validate(object newValue)
        {
            if (!ValueChoices.Contains(newValue))
            {
                throw new ArgumentOutOfRangeException(Name.ToString(), newValue, $"{newValue} is not one of {Name}'s choices");
            }
            return newValue;
        }
    }

    /// <summary>The effect's properties, keyed by name, with the rules that tie them together.</summary>
    public class PropertyCollection : IEnumerable<Property>
    {
        private readonly List<Property> properties;
        private readonly List<PropertyCollectionRule> rules;

        public PropertyCollection(List<Property> props)
            : this(props, new List<PropertyCollectionRule>())
        {
        }

        public PropertyCollection(List<Property> props, List<PropertyCollectionRule> rules)
        {
            properties = props.ToList();
            this.rules = rules.ToList();
            foreach (Property p in properties)
            {
                p.Owner = this;
            }
            UpdateReadOnly();
        }

        /// <summary>The property whose name reads as the given key's name.</summary>
        public Property this[object name]
        {
            get
            {
                string key = name.ToString();
                return properties.FirstOrDefault(p => p.Name.ToString() == key)
                    ?? throw new KeyNotFoundException($"There is no property named {key}");
            }
        }

        public bool Contains(object name) => properties.Any(p => p.Name.ToString() == name.ToString());

        public PropertyCollection Clone() => new PropertyCollection(properties.Select(p => p.Clone()).ToList(), rules);

        internal void OnValueChanged(Property changed)
        {
            foreach (PropertyCollectionRule rule in rules)
            {
                rule.OnValueChanged(this, changed);
            }
            UpdateReadOnly();
        }

        private void UpdateReadOnly()
        {
            foreach (Property p in properties)
            {
                p.ReadOnly = rules.Any(r => r.MakesReadOnly(this, p));
            }
        }

        public IEnumerator<Property> GetEnumerator() => properties.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class PropertyCollectionRule
    {
        internal static bool SameName(object a, object b) => a.ToString() == b.ToString();

        /// <summary>Called after a property of the collection has taken a new value.</summary>
        internal virtual void OnValueChanged(PropertyCollection props, Property changed)
        {
        }

        internal virtual bool MakesReadOnly(PropertyCollection props, Property target) => false;
    }

    /// <summary>The target is read-only while the boolean source is true, or while it is false if inverse.</summary>
    public class ReadOnlyBoundToBooleanRule : PropertyCollectionRule
    {
        private readonly object targetName;
        private readonly object sourceBooleanName;
        private readonly bool inverse;

        public ReadOnlyBoundToBooleanRule(object targetName, object sourceBooleanName, bool inverse)
        {
            this.targetName = targetName;
            this.sourceBooleanName = sourceBooleanName;
            this.inverse = inverse;
        }

        internal override bool MakesReadOnly(PropertyCollection props, Property target) =>
            SameName(target.Name, targetName) && (bool)props[sourceBooleanName].Value != inverse;
    }

    /// <summary>The target is read-only while the source equals the value, or while it differs if inverse.</summary>
    public class ReadOnlyBoundToValueRule<TValue, TProperty> : PropertyCollectionRule where TProperty : Property
    {
        private readonly object targetName;
        private readonly object sourceName;
        private readonly TValue value;
        private readonly bool inverse;

        public ReadOnlyBoundToValueRule(object targetName, object sourceName, TValue value, bool inverse)
        {
            this.targetName = targetName;
            this.sourceName = sourceName;
            this.value = value;
            this.inverse = inverse;
        }

        internal override bool MakesReadOnly(PropertyCollection props, Property target) =>
            SameName(target.Name, targetName) && Equals(props[sourceName].Value, value) != inverse;
    }

    /// <summary>While the boolean source is true, the targets take each other's new values.</summary>
    public class LinkValuesBasedOnBooleanRule<TValue, TProperty> : PropertyCollectionRule where TProperty : Property<TValue>
    {
        private readonly object[] targetNames;
        private readonly object sourceBooleanName;
        private readonly bool inverse;

        public LinkValuesBasedOnBooleanRule(object[] targetNames, object sourceBooleanName, bool inverse)
        {
            this.targetNames = targetNames;
            this.sourceBooleanName = sourceBooleanName;
            this.inverse = inverse;
        }

        internal override void OnValueChanged(PropertyCollection props, Property changed)
        {
            if ((bool)props[sourceBooleanName].Value == inverse || !targetNames.Any(n => SameName(n, changed.Name)))
            {
                return;
            }
            foreach (object name in targetNames)
            {
                props[name].Value = changed.Value;
            }
        }
    }

    /// <summary>Keeps min at or below max: moving one past the other pushes the other along.</summary>
    public class SoftMutuallyBoundMinMaxRule<TValue, TProperty> : PropertyCollectionRule where TValue : IComparable<TValue> where TProperty : Property<TValue>
    {
        private readonly object minName;
        private readonly object maxName;

        public SoftMutuallyBoundMinMaxRule(object minName, object maxName)
        {
            this.minName = minName;
            this.maxName = maxName;
        }

        internal override void OnValueChanged(PropertyCollection props, Property changed)
        {
            TProperty min = (TProperty)props[minName];
            TProperty max = (TProperty)props[maxName];
            if (min.Value.CompareTo(max.Value) <= 0)
            {
                return;
            }
            if (SameName(changed.Name, minName))
            {
                max.Value = min.Value;
            }
            else if (SameName(changed.Name, maxName))
            {
                min.Value = max.Value;
            }
        }
    }
}
