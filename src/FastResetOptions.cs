/*
 * Defines the mod's Remix options screen. The constructor binds three configurables with their
 * defaults and ranges. Initialize builds one tab whose key binder and two sliders edit those
 * configurables, and Plugin reads their values on every update.
 */
using Menu.Remix.MixedUI;
using UnityEngine;

namespace FastReset
{
    public class FastResetOptions : OptionInterface
    {
        public readonly Configurable<int> KeyPressAmount;
        public readonly Configurable<int> KeyPressCooldown;
        public readonly Configurable<KeyCode> KeyToReset;

        public FastResetOptions()
        {
            KeyToReset = config.Bind("KeyToReset", KeyCode.J, new ConfigurableInfo("Which key should be presset to reset."));
            // Both counts default to 2 and are limited to 1–10, so an amount of 1 resets on the
            // first press.
            KeyPressAmount = config.Bind("KeyPressAmount", 2, new ConfigAcceptableRange<int>(1, 10));
            KeyPressCooldown = config.Bind("KeyPressCooldown", 2, new ConfigAcceptableRange<int>(1, 10));
        }

        private UIelement[] UIArrElements;

        public override void Initialize()
        {
            OpTab FastResetTab = new OpTab(this, "Fast Reset");

            Tabs = new OpTab[]
            {
                FastResetTab
            };

            // Controls are placed from top to bottom by falling y values, and each label sits 30
            // units above the control it describes.
            UIArrElements = new UIelement[]
            {
                new OpLabel(10f, 520f, "Reset key", false),
                new OpKeyBinder(KeyToReset, new Vector2(10f, 490f), new Vector2(146f, 30f), false, OpKeyBinder.BindController.AnyController),

                new OpLabel(10f, 460f, "How many presses to reset", false),
                new OpSlider(KeyPressAmount, new Vector2(10f, 430f), 50, false),

                new OpLabel(10f, 400f, "How long should key presses be considered? (in seconds)", false),
                new OpSlider(KeyPressCooldown, new Vector2(10f, 370f), 50, false),
            };
            FastResetTab.AddItems(UIArrElements);
        }
    }

}
