/*
 * Selection phases, with each -ing value listed before its -ed counterpart.
 */
namespace Alnonex.Framework.EvviTor.NavPane
{
    public enum NavPaneAction
    {
        Selecting,
        Selected,
        Deselecting,
        Deselected
    }
}
