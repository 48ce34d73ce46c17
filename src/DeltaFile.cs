using System.Collections.Generic;

namespace VolumeCalculator
{
    /// <summary>
    /// The second column of one calculator Delta file, with the trim (or beta) it was run for.
    /// </summary>
    public class DeltaFile
    {
        public string TrimString { get; set; }
        public double TrimDouble { get; set; }
        public List<int> Values { get; set; }
    }
}
