/*
 * A named sequenceset listing its motion names as plain strings.
 */
using System.Collections.Generic;

namespace BelnoBex
{
    public class Sequenceset
    {
        public string seqencesetName;
        public List<string> motions = new List<string>();
    }
}
