// Stand-in for the Unity engine (not rebuilt): a legacy GUI picture, placed as Unity places it: the
// transform's x and y as a fraction of the screen, plus pixelInset in pixels; nothing is drawn.
namespace UnityEngine
{
    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Rect pixelInset;

        internal Rect ScreenRect
        {
            get
            {
                Vector3 p = transform.position;
                return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            }
        }
    }
}
