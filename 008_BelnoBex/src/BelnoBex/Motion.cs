/*
 * Groups a named motion's length with its photos, images and primitives, filled by the parser in
 * document order.
 */
using System.Collections.Generic;

namespace BelnoBex
{
    public class Motion
    {
        public string motionName;
        public int length;

        public List<Photo> photos = new List<Photo>();
        public List<ImageFrame> images = new List<ImageFrame>();
        public List<Primitive> primitives = new List<Primitive>();
    }
}
