/*
 * A named scenario listing its sequenceset names as plain strings.
 */
using System.Collections.Generic;

namespace BelnoBex
{
    public class Scenario
    {
        public string scenarioName;
        public List<string> sequencesets = new List<string>();
    }
}
