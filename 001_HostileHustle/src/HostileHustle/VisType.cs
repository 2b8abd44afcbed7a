namespace HostileHustle
{
    // Sky numbers for Vis_bak: 0 is no sky picture, only the scrolling star layers.
    public static class VisType
    {
        public const int FG = 0;
        public const int BG = 0;
    }

    // Armada x position: the pilot's own column, 0, as the other levels pass.
    public enum PDSP
    {
        Pilot = 0
    }
}
