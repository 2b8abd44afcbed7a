namespace BelvoMex.Menu
{
    public enum MenuAnimationSet
    {
        spawn = 1,
        gainfocus = 2,
        losefocus = 3,
        selected = 4,
        notselected = 5
    }

    public enum MenuOriginX
    {
        left,
        center,
        right
    }

    public enum MenuOriginY
    {
        top,
        center,
        bottom
    }

    public enum MenuPosition
    {
        absolute,
        relative
    }

    public enum MenuScrollType
    {
        none,
        selectedInCenter,
        screenBoundary
    }

    public enum MenuSpacing
    {
        absolute,
        staticSpaced,
        dynamicSpaced
    }
}
