/*
 * Shared colour constants stored as Vector4 and read as red, green, blue and alpha, with each
 * component between 0 and 1. Both shadow entries have an alpha below 1, so they are partly
 * transparent, and every other entry is opaque. They are static readonly rather than const because
 * a struct such as Vector4 cannot be a C# constant.
 */
using UnityEngine;

namespace EvtaTix.Constants
{
    public static class Colors
    {
		public static readonly Vector4 BUBBLE_OUTLINE = new Vector4(0, 0, 0, 1.0f);
		public static readonly Vector4 BUBBLE_FILL = new Vector4(0.972549019607843f, 0.945098039215686f, 0.858823529411765f, 1.0f);
		public static readonly Vector4 TEXT_BROWN = new Vector4(0.380392156862745f, 0.231372549019608f, 0.082352941176471f, 1.0f);
		public static readonly Vector4 TEXT_RED = new Vector4(0.823529411764706f, 0.011764705882353f, 0.035294117647059f, 1.0f);
		public static readonly Vector4 TEXT_OUTLINE_BLACK = new Vector4(0, 0, 0, 1.0f);
		public static readonly Vector4 SHADOW_BLUE = new Vector4(0.098039215686275f, 0.172549019607843f, 0.286274509803922f, 0.121568627450980f);
		public static readonly Vector4 SHADOW_GREEN = new Vector4(0.188235294117647f, 0.278431372549020f, 0.035294117647059f, 0.176470588235294f);
		public static readonly Vector4 BUTTON_HIGHLIGHT_BLUE = new Vector4(0.270588235294118f, 0.611764705882353f, 0.905882352941176f, 1.0f);
		public static readonly Vector4 BUTTON_HIGHLIGHT_GREEN = new Vector4(0.733333333333333f, 0.905882352941176f, 0.270588235294118f, 1.0f);
		public static readonly Vector4 BUTTON_PRESSED_BLUE = new Vector4(0.011764705882353f, 0.254901960784314f, 0.407843137254902f, 1.0f);
		public static readonly Vector4 BUTTON_PRESSED_GREEN = new Vector4(0.215686274509804f, 0.407843137254902f, 0.011764705882353f, 1.0f);
    }
}
