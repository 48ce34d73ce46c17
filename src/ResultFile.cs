using System.Collections.Generic;

namespace VolumeCalculator
{
    /// <summary>
    /// The volumes of one calculator Result file, with the trim (or beta) it was run for.
    /// </summary>
    public class ResultFile
    {
        public string TrimString { get; set; }
        public double TrimDouble { get; set; }
        public List<double> Values { get; set; }
    }
}
