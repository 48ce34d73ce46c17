/*
 * Runs the form's calculator end to end and checks the Barem.xls workbook it leaves in the project
 * folder. Each test makes a fresh project with NewProject. Run then fills the form's controls by
 * reflection, calls the start handler and returns the status text. Open loads the workbook with
 * NPOI, and Read parses the calculator's Result and Delta files from the project's Temp folder.
 * AssertRows, AssertColumns and Column compare sheets against those files, with data from row 2
 * and heights or row numbers in column 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using VolumeCalculator;
using Xunit;

// Runs "2. Start Calculator" as the user does, with the calculator stand-in in the test's
// Process folder. The runs share that folder, so they stay in this one class, one at a time.
public class RunTests
{
    /// <summary>
    /// Covers static and instance members, so one value finds the static _projectPath as well as
    /// the form's private controls and handlers.
    /// </summary>
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// Folder the calculator runs in; after a run only volume_calculator.exe may remain there.
    /// </summary>
    private static readonly string ProcessPath = Path.Combine(Application.StartupPath, "Process");

    [Fact]
    public void StartCalculatorBuildsBaremFromTheCalculatorFiles()
    {
        string project = NewProject();
        string status = Run(project, "-1.0 0.0 1.0", "-2.0 0.0 2.0", false);

        Assert.Contains("Calculator Complete", status);
        Assert.DoesNotContain("Cancel", status);
        Assert.Equal(new[] { "volume_calculator.exe" }, Directory.GetFiles(ProcessPath).Select(Path.GetFileName));
        // The Client folder gets the workbook plus the copied tool and libraries, compared in
        // ordinal name order.
        Assert.Equal(new[] { "Barem.xls", "Ionic.Zip.dll", "LookupAndCalculationTool.exe", "LookupAndCalculationTool.vshost.exe", "NPOI.dll" },
            Directory.GetFiles(Path.Combine(project, "Client")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
        // The sounding pipe at x 0, y 250 lies on the 1000 x 500 floor, so no ERROR file reaches
        // Checking.
        Assert.Empty(Directory.GetFiles(Path.Combine(project, "Checking")));

        HSSFWorkbook workbook = Open(project);
        Assert.Equal(new[] { "Result", "Result from 0", "Trim Correction", "All Result", "Beta Correction", "All Beta Result" },
            Enumerable.Range(0, workbook.NumberOfSheets).Select(workbook.GetSheetName));
        string temp = Path.Combine(project, "Temp");
        List<double[]> zero = Read(temp, "Result_0.0-0.0.txt");
        Assert.Contains(zero, line => line[0] < 0);
        // Result keeps every line of the zero run, while Result from 0 keeps only heights of 0 and
        // above.
        AssertRows(workbook.GetSheet("Result"), zero);
        AssertRows(workbook.GetSheet("Result from 0"), zero.Where(line => line[0] >= 0).ToList());

        // Delta columns keep every line and the "0.0" column gets a trailing 0; result columns
        // drop negative heights. The "0.0" column sets the row count of each sheet.
        Func<string, List<double>> delta = name => Read(temp, "Delta_" + name).Select(line => line[1])
            .Concat(name.StartsWith("0.0-0.0") ? new[] { 0.0 } : new double[0]).ToList();
        Func<string, List<double>> result = name => Read(temp, "Result_" + name).Where(line => line[0] >= 0).Select(line => line[1]).ToList();
        string[] trims = { "-1.0", "0.0", "1.0" };
        // Trims fill columns 2 to 4 in list order, each from its run at beta 0.0; the beta sheets
        // use the runs at trim 0.0.
        AssertColumns(workbook.GetSheet("Trim Correction"), trims, trims.Select(t => delta(t + "-0.0.txt")).ToList());
        AssertColumns(workbook.GetSheet("All Result"), trims, trims.Select(t => result(t + "-0.0.txt")).ToList());
        string[] betas = { "-2.0", "0.0", "2.0" };
        AssertColumns(workbook.GetSheet("Beta Correction"), betas, betas.Select(b => delta("0.0-" + b + ".txt")).ToList());
        AssertColumns(workbook.GetSheet("All Beta Result"), betas, betas.Select(b => result("0.0-" + b + ".txt")).ToList());
    }

    [Fact]
    public void ReverseBoxNegatesTheTrim()
    {
        string project = NewProject();
        Run(project, "-1.0 0.0 1.0", "0.0", false);
        ISheet plain = Open(project).GetSheet("All Result");
        Run(project, "-1.0 0.0 1.0", "0.0", true);
        ISheet reversed = Open(project).GetSheet("All Result");

        Assert.NotEqual(Column(plain, 4), Column(reversed, 4));
        // Reversed, the 1.0 trim column (4) matches the plain -1.0 column (2).
        Assert.Equal(Column(plain, 2), Column(reversed, 4));
    }

    [Fact]
    public void ZeroWrittenAnyWayIsTheReferenceAndAListWithoutZeroStops()
    {
        string project = NewProject();
        // Zero written as 0 or 0.00 must still count as the reference column.
        string status = Run(project, "-1.0 0 1.0", "0.00", false);

        Assert.Contains("Calculator Complete", status);
        HSSFWorkbook workbook = Open(project);
        Assert.Equal(new[] { -1.0, 0.0, 1.0 }, Enumerable.Range(2, 3).Select(c => workbook.GetSheet("Trim Correction").GetRow(1).GetCell(c).NumericCellValue));
        Assert.Equal(0.0, workbook.GetSheet("Beta Correction").GetRow(1).GetCell(2).NumericCellValue);

        // Deleting the workbook first lets the last check show that a stopped run writes none.
        File.Delete(Path.Combine(project, "Barem.xls"));
        status = Run(project, "-1.0 1.0", "0.0", false);
        Assert.Contains("Error: The trim and beta lists must both hold 0.0", status);
        Assert.DoesNotContain("Calculator (", status);
        Assert.False(File.Exists(Path.Combine(project, "Barem.xls")));
    }

    [Fact]
    public void LeftoverPointsAreReplacedAMissingFileStopsAndErrorFilesGoToChecking()
    {
        string project = NewProject();
        // The project's sounding pipe misses the tank's floor; an earlier run left other points.
        File.WriteAllText(Path.Combine(project, "points_guide.txt"), "2000 250 20\n");
        File.WriteAllText(Path.Combine(ProcessPath, "points.txt"), "0 0 0\n200 100 100\n");
        File.WriteAllText(Path.Combine(ProcessPath, "points_guide.txt"), "100 50 0\n");
        string status = Run(project, "0.0", "0.0", false);

        Assert.DoesNotContain("Error", status);
        Assert.Contains("Calculator Complete", status);
        // Temp holds the project's points, not the ones left in Process.
        Assert.Equal(File.ReadAllText(Path.Combine(project, "points.txt")), File.ReadAllText(Path.Combine(project, "Temp", "points.txt")));
        // The ERROR file is moved to Checking rather than left in Temp, and the status still shows
        // no Error.
        Assert.Equal(new[] { "ERROR_0.0-0.0.txt" }, Directory.GetFiles(Path.Combine(project, "Checking")).Select(Path.GetFileName));
        Assert.DoesNotContain(Directory.GetFiles(Path.Combine(project, "Temp")), name => Path.GetFileName(name).StartsWith("ERROR"));

        File.Delete(Path.Combine(project, "Barem.xls"));
        File.Delete(Path.Combine(project, "points_guide.txt"));
        // Without points_guide.txt the run must stop before any calculator run and write no
        // workbook.
        status = Run(project, "0.0", "0.0", false);
        Assert.Contains("Error: Data file missing", status);
        Assert.DoesNotContain("Calculator (", status);
        Assert.False(File.Exists(Path.Combine(project, "Barem.xls")));
    }

    // A project folder with a 1000 x 500 x 300 mm tank, its sounding pipe 20 mm above the floor.
    private static string NewProject()
    {
        // A unique folder per call keeps project files apart; only the Process folder is shared.
        string project = Path.Combine(Path.GetTempPath(), "volume-calculator-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(project);
        File.WriteAllText(Path.Combine(project, "points.txt"), "0 0 0\n1000 0 0\n1000 500 0\n0 500 300\n1000 500 300\n");
        File.WriteAllText(Path.Combine(project, "points_guide.txt"), "0 250 20\n");
        return project;
    }

    private static string Run(string project, string trims, string betas, bool reverse)
    {
        // The project path is static, so it is set on the type and holds for every form made
        // afterwards.
        typeof(VolumeCalculatorForm).GetField("_projectPath", Private).SetValue(null, project);
        using (var form = new VolumeCalculatorForm())
        {
            ((TextBox)typeof(VolumeCalculatorForm).GetField("txtTrimList", Private).GetValue(form)).Text = trims;
            ((TextBox)typeof(VolumeCalculatorForm).GetField("txtBetaList", Private).GetValue(form)).Text = betas;
            ((CheckBox)typeof(VolumeCalculatorForm).GetField("chkReverseAnphaDirection", Private).GetValue(form)).Checked = reverse;
            // The status box is read right after the start handler returns.
            typeof(VolumeCalculatorForm).GetMethod("StartCalculatorBtn_Click", Private).Invoke(form, new object[] { null, EventArgs.Empty });
            return ((TextBox)typeof(VolumeCalculatorForm).GetField("txtProcessResults", Private).GetValue(form)).Text;
        }
    }

    private static HSSFWorkbook Open(string project)
    {
        // NPOI reads the whole workbook while the stream is open, so the file is not held
        // afterwards.
        using (FileStream file = File.OpenRead(Path.Combine(project, "Barem.xls")))
        {
            return new HSSFWorkbook(file);
        }
    }

    private static List<double[]> Read(string folder, string name)
    {
        // Blank lines are skipped; each line splits on single spaces into a height and a value.
        return File.ReadAllLines(Path.Combine(folder, name)).Where(line => line.Length > 0)
            .Select(line => line.Split(' ').Select(double.Parse).ToArray()).ToList();
    }

    private static void AssertRows(ISheet sheet, List<double[]> lines)
    {
        // LastRowNum is zero-based and data starts at row 2, so n lines end at row n + 1.
        Assert.Equal(lines.Count + 1, sheet.LastRowNum);
        for (int k = 0; k < lines.Count; k++)
        {
            Assert.Equal(lines[k][0], sheet.GetRow(k + 2).GetCell(1).NumericCellValue);
            Assert.Equal(lines[k][1], sheet.GetRow(k + 2).GetCell(2).NumericCellValue);
        }
    }

    private static void AssertColumns(ISheet sheet, string[] angles, List<List<double>> columns)
    {
        // The 0.0 column fixes the row count, and column 1 numbers those rows from 0.
        int rows = columns[Array.IndexOf(angles, "0.0")].Count;
        Assert.Equal(rows + 1, sheet.LastRowNum);
        for (int k = 0; k < rows; k++)
        {
            Assert.Equal(k, sheet.GetRow(k + 2).GetCell(1).NumericCellValue);
        }
        for (int j = 0; j < angles.Length; j++)
        {
            Assert.Equal(double.Parse(angles[j]), sheet.GetRow(1).GetCell(j + 2).NumericCellValue);
            // Each column is compared only as far as both its file and that row count reach.
            Assert.Equal(columns[j].Take(rows), Column(sheet, j + 2).Take(columns[j].Count));
        }
    }

    private static List<double> Column(ISheet sheet, int column)
    {
        // Reads from row 2 down and stops at the first missing cell, so shorter columns end early.
        return Enumerable.Range(2, sheet.LastRowNum - 1).Select(r => sheet.GetRow(r).GetCell(column))
            .TakeWhile(cell => cell != null).Select(cell => cell.NumericCellValue).ToList();
    }
}
