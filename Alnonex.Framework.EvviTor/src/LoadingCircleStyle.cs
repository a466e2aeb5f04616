/*
 * Explicit values 0 to 2 keep casts and stored integers stable.
 */
namespace Alnonex.Framework.EvviTor
{
    public enum LoadingCircleStyle
    {
        MacOSX = 0,
        Firefox = 1,
        IE7 = 2
    }
}
