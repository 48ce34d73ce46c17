// STAND-IN: volume_calculator.exe is an outside calculator that Volume Calculator runs once per
// trim and per beta; it is not part of this project. This small replacement does the same work
// for a tank taken as the box that bounds points.txt, so that the form's runs can be made here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace VolumeCalculatorStandIn
{
    internal static class Program
    {
        private const int Cells = 100;

        // Arguments: trim, beta (degrees), then a flag for each; a flag of 1 negates that angle.
        private static int Main(string[] args)
        {
            CultureInfo ic = CultureInfo.InvariantCulture;
            double trim = double.Parse(args[0], ic);
            double beta = double.Parse(args[1], ic);
            string suffix = trim.ToString("0.0", ic) + "-" + beta.ToString("0.0", ic) + ".txt";

            double[][] points, guide;
            try
            {
                points = ReadPoints("points.txt");
                guide = ReadPoints("points_guide.txt");
                if (points.Length == 0 || guide.Length == 0) throw new InvalidDataException("an input file holds no point");
            }
            catch (Exception ex)
            {
                File.WriteAllText("ERROR_" + suffix, "Cannot read the input: " + ex.Message + Environment.NewLine);
                return 1;
            }

            double minX = points.Min(p => p[0]), maxX = points.Max(p => p[0]);
            double minY = points.Min(p => p[1]), maxY = points.Max(p => p[1]);
            double minZ = points.Min(p => p[2]), maxZ = points.Max(p => p[2]);
            double xG = guide[0][0], yG = guide[0][1], zG = guide[0][2];
            if (xG < minX || xG > maxX || yG < minY || yG > maxY)
            {
                File.WriteAllText("ERROR_" + suffix, "The sounding pipe lies outside the tank's floor." + Environment.NewLine);
            }

            double tanTrim = Math.Tan((args[2] == "1" ? -trim : trim) * Math.PI / 180);
            double tanBeta = Math.Tan((args[3] == "1" ? -beta : beta) * Math.PI / 180);
            // Rise of the liquid surface above the guide's level at (x, y).
            double Rise(double x, double y) => (x - xG) * tanTrim + (y - yG) * tanBeta;
            double dx = (maxX - minX) / Cells, dy = (maxY - minY) / Cells;
            var offsets = new List<double>();
            for (int i = 0; i < Cells; i++)
                for (int j = 0; j < Cells; j++)
                    offsets.Add(Rise(minX + (i + 0.5) * dx, minY + (j + 0.5) * dy));
            double[] corners = { Rise(minX, minY), Rise(maxX, minY), Rise(minX, maxY), Rise(maxX, maxY) };
            int lowest = (int)Math.Ceiling(minZ - zG - corners.Max());
            int highest = (int)Math.Ceiling(maxZ - zG - corners.Min());

            double height = maxZ - minZ, area = dx * dy * Cells * Cells;
            var results = new List<string>();
            var deltas = new List<string>();
            for (int h = lowest; h <= highest; h++)
            {
                double volume = offsets.Sum(o => Math.Max(0, Math.Min(height, zG + h + o - minZ))) * dx * dy;
                int level = (int)Math.Round(minZ - zG + volume / area);
                results.Add(h + " " + (volume / 1e9).ToString("0.######", ic));
                deltas.Add(h + " " + (level - h));
            }
            File.WriteAllLines("Result_" + suffix, results);
            File.WriteAllLines("Delta_" + suffix, deltas);
            return 0;
        }

        // One "x y z" point a line, in mm.
        private static double[][] ReadPoints(string fileName)
        {
            return File.ReadAllLines(fileName)
                .Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                .Where(parts => parts.Length > 0)
                .Select(parts => new[] { double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[2], CultureInfo.InvariantCulture) })
                .ToArray();
        }
    }
}
