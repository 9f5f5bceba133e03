// Stand-in for MetroFramework: the style enums that the designers set.
namespace MetroFramework
{
    public enum MetroThemeStyle
    {
        Default,
        Light,
        Dark
    }

    /// <summary>
    /// Only three of MetroFramework's colour styles are defined here.
    /// </summary>
    public enum MetroColorStyle
    {
        Default,
        Blue,
        Yellow
    }

    public enum MetroLabelSize
    {
        Small,
        Medium,
        Tall
    }

    public enum MetroLabelWeight
    {
        Light,
        Regular,
        Bold
    }
}

namespace MetroFramework.Forms
{
    public enum MetroFormShadowType
    {
        None,
        AeroShadow
    }
}
