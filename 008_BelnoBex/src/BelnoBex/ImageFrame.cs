/*
 * Names an image and the photo it refers to by photoID.
 */
namespace BelnoBex
{
    public class ImageFrame
    {
        public string name;
        public string photoID;
    }
}
