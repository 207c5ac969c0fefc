/*
 * Names the two mouse wheel choices for a preview: zoom or vertical scroll.
 */
namespace LienSGBDM.Impressions
{
    public enum PreviewMouseWheelAction
    {
        Zoom, VerticalScroll
    }
}
