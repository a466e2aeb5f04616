namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The command a button stands for; any value but Other shows the image "Button_" + name.
    /// </summary>
    public enum HSButton_CommandType
    {
        Other = 0
    }
}
