/*
 * Text placement values 0 to 2; Botom is the bottom position.
 */
namespace Alnonex.Framework.EvviTor
{
    public enum VerticleTextPosition
    {
        Top = 0,
        Center = 1,
        Botom = 2
    }
}
