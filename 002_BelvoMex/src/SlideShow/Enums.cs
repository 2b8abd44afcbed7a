/*
 * Lists the slide placement modes: full screen, centered or random.
 */
namespace BelvoMex.SlideShow
{
    public enum SlideShowPosition
    {
        fullScreen,
        centered,
        random
    }
}
