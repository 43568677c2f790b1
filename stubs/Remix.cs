// Stand-in for the game's Remix options menu: option interfaces, their settings and page elements.
using System.Collections.Generic;
using System.ComponentModel;
using Menu.Remix.MixedUI;
using UnityEngine;

public static class MachineConnector
{
    private static readonly Dictionary<string, OptionInterface> registered = new Dictionary<string, OptionInterface>();

    public static void SetRegisteredOI(string id, OptionInterface oi) => registered[id] = oi;

    public static OptionInterface GetRegisteredOI(string id) => registered[id];
}

public class OptionInterface
{
    public readonly ConfigHolder config = new ConfigHolder();
    public OpTab[] Tabs;

    public virtual void Initialize()
    {
    }

    public class ConfigHolder : Dictionary<string, ConfigurableBase>
    {
        /// <summary>
        /// This stub ignores the info, so no range is set through it, while in Remix a range given
        /// in ConfigurableInfo bounds the setting.
        /// </summary>
        public Configurable<T> Bind<T>(string key, T defaultValue, ConfigurableInfo info) => Bind(key, defaultValue, (ConfigAcceptableRange<T>)null);

        public Configurable<T> Bind<T>(string key, T defaultValue, ConfigAcceptableRange<T> range) => (Configurable<T>)(this[key] = new Configurable<T>(key, defaultValue, range));
    }
}

public abstract class ConfigurableBase
{
    public string key;

    public abstract string ValueText { get; set; }
}

public class Configurable<T> : ConfigurableBase
{
    private readonly ConfigAcceptableRange<T> range;
    private T current;

    public Configurable(string key, T defaultValue, ConfigAcceptableRange<T> range)
    {
        this.key = key;
        this.range = range;
        Value = defaultValue;
    }

    public T Value
    {
        get => current;
        set => current = range == null ? value : range.Clamp(value);
    }

    public override string ValueText
    {
        get => current.ToString();
        set => Value = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(value);
    }
}

public class ConfigurableInfo
{
    public ConfigurableInfo(string description)
    {
    }
}

public class ConfigAcceptableRange<T>
{
    private readonly T min, max;

    public ConfigAcceptableRange(T min, T max)
    {
        this.min = min;
        this.max = max;
    }

    public T Clamp(T value)
    {
        var comparer = Comparer<T>.Default;
        return comparer.Compare(value, min) < 0 ? min : comparer.Compare(value, max) > 0 ? max : value;
    }
}

namespace Menu.Remix.MixedUI
{
    public class OpTab
    {
        public readonly string name;
        public readonly List<UIelement> items = new List<UIelement>();

        /// <summary>
        /// The owner is ignored here, while Remix ties the tab to that interface.
        /// </summary>
        public OpTab(OptionInterface owner, string name) => this.name = name;

        public void AddItems(params UIelement[] elements) => items.AddRange(elements);
    }

    public class UIelement
    {
        public readonly Vector2 pos;
        public readonly string text;
        public readonly ConfigurableBase cfgEntry;

        public UIelement(Vector2 pos, string text, ConfigurableBase cfgEntry)
        {
            this.pos = pos;
            this.text = text;
            this.cfgEntry = cfgEntry;
        }
    }

    public class OpLabel : UIelement
    {
        public OpLabel(float posX, float posY, string text, bool bigText) : base(new Vector2(posX, posY), text, null)
        {
        }
    }

    public class OpKeyBinder : UIelement
    {
        public enum BindController
        {
            AnyController
        }

        public OpKeyBinder(Configurable<KeyCode> config, Vector2 pos, Vector2 size, bool collisionCheck, BindController controllerNo) : base(pos, null, config)
        {
        }
    }

    public class OpSlider : UIelement
    {
        public OpSlider(Configurable<int> config, Vector2 pos, int length, bool vertical) : base(pos, null, config)
        {
        }
    }
}
