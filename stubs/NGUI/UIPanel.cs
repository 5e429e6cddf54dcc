// Stand-in for NGUI's UIPanel: the container that draws the widgets under it; its alpha (0 to 1)
// is what the game sets to show and hide whole screens.
public class UIPanel : UIRect
{
}
