/*
 * Handler for caption clicks that carries PushPanelItemCaptionClickEventArgs.
 */
namespace Alnonex.Framework.EvviTor.PushPanel
{
    public delegate void PushPanelItemCaptionClickEventHandler(object sender, PushPanelItemCaptionClickEventArgs e);
}
