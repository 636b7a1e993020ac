/*
 * A named image placed at a start frame, with its animation steps.
 */
using System.Collections.Generic;

namespace BelnoBex
{
    public class Primitive
    {
        public int startFrame;
        public string imageName;
        public List<Animation> animations = new List<Animation>();
    }
}
