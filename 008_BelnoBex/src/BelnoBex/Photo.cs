/*
 * A named photo whose size the parser defaults to 100.
 */
namespace BelnoBex
{
    public class Photo
    {
        public string name;
        public double size;
    }
}
