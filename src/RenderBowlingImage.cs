using FairyGUI;

/// <summary>
/// Binds the bowling preview to a UI graph and its background objects; the image itself is drawn
/// by the engine's renderer, which is not part of this code.
/// </summary>
public class RenderBowlingImage
{
    public GGraph graph;
    public GObject background;
    public GObject foreground;

    public RenderBowlingImage(GGraph graph)
    {
        this.graph = graph;
    }

    public void SetBackground(GObject a, GObject b)
    {
        background = a;
        foreground = b;
    }
}
