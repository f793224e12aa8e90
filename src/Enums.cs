/*
 * Plain enumerations shared across the Solar namespace. Every one sets its first member to zero,
 * so each later member takes the next integer in declaration order.
 */
namespace Solar
{
    public enum AngularUnit
    {
        Degree = 0, Radian
    }
    public enum BoundType
    {
        Upper = 0, Lower
    }
    public enum ComplexNumberCAT
    {
        Cartesian = 0, Polar, Unknown
    }
    public enum EEE_Solar_InputType { Appointed = 0, Custom }
    public enum ItemClass
    {
        Settings = 0, AssetList
    }
    public enum ItemType
    {
        Application_Core = 0,
        Application_Core_Settings,
        Application_Core_StartUp,
        EEE_Solar,
        UserGuide,
        Unknown
    }
    public enum NumberRange
    {
        /// <summary>
        /// Values count up from zero, so ZeroPositive is 3, Real is 5 and Unknown is 6.
        /// </summary>
        NonZero = 0, NonZeroPositive, NonZeroNegative, ZeroPositive, ZeroNegative, Real, Unknown
    }
    public enum UIType
    {
        ComboBox = 0, Slider, TextBox, ToggleSwitch, Unknown
    }
}
