/*
 * Runs an external calculator once per trim value and once per beta value, then collects its text
 * output into a spreadsheet. The folder picker sets the project path. Later steps read the points
 * files from that path and write the workbook and the moved files into it. Start Calculator parses
 * both lists, copies the points files into the Process folder beside the program, runs
 * volume_calculator.exe there one value at a time, reads back its Result and Delta files and fills
 * six sheets of a new workbook. WriteToFile saves that workbook into the project and Client
 * folders, then MoveCheckingFile empties Process into the project's Checking and Temp folders,
 * while AddStatus reports each step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;

namespace VolumeCalculator
{
    public partial class VolumeCalculatorForm : Form
    {
        /// <summary>
        /// Set only by the folder picker. Every project-side path (points files, Barem.xls, Client,
        /// Checking, Temp) is built by appending a backslash part to it. It is static, so every
        /// instance of the form shares it.
        /// </summary>
        private static string _projectPath = "";

        /// <summary>
        /// Holds the tokens from the text box, trimmed, with any zero spelling replaced by "0.0".
        /// Each token is used both as a process argument and, unchanged, inside the result file
        /// names, so "1.50" and "1.5" look for different files.
        /// </summary>
        private readonly List<string> _trimList = new List<string>();
        private readonly List<string> _betaList = new List<string>();

        /// <summary>
        /// Holds the per-trim data read back after the runs, in list order, which is also the
        /// column order of the trim sheets. Both lists are cleared before each read, so a second
        /// run does not append to the first.
        /// </summary>
        private readonly List<DeltaFile> _deltaFiles = new List<DeltaFile>();
        private readonly List<ResultFile> _resultFiles = new List<ResultFile>();

        /// <summary>
        /// Same shape as the trim lists but for the beta runs. The beta value is stored in the
        /// TrimString and TrimDouble members.
        /// </summary>
        private readonly List<DeltaFile> _deltaBetaFiles = new List<DeltaFile>();
        private readonly List<ResultFile> _resultBetaFiles = new List<ResultFile>();

        /// <summary>
        /// Replaced by InitializeWorkbook on every run and read by WriteToFile.
        /// </summary>
        private HSSFWorkbook _hssfworkbook;
        public VolumeCalculatorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cancelling the dialog leaves the previous path and the label unchanged.
        /// </summary>
        private void SelectProjectButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // Browsing starts at the program folder, which also holds the Process and Client
                // folders used later.
                dialog.SelectedPath = Application.StartupPath;
                dialog.Description = "Select a folder";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    lblProjectFolder.Text = "Selected project: " + dialog.SelectedPath;
                    _projectPath = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Runs the whole pipeline synchronously on the UI thread: check the lists, copy the
        /// inputs, run the calculator per value, build the workbook, save it, then move the output
        /// files. An early return for bad lists, missing points files or a failed process start
        /// happens before any workbook is made.
        /// </summary>
        private void StartCalculatorBtn_Click(object sender, EventArgs e)
        {
            AddStatus("************ Begin Calculator... ************");
            // Process is taken from the program's startup folder, not the project. The calculator,
            // its copied inputs and its outputs all sit there.
            string calculatorPath = Application.StartupPath + @"\Process";
            // Each flag becomes " 1" or " 0", with the leading space, and is appended to the
            // argument string. The designer hides the beta box, so it cannot be ticked from the
            // form.
            string reverseTrim = chkReverseAnphaDirection.Checked ? @" 1" : @" 0";
            string reverseBeta = chkReverseBetaDirection.Checked ? @" 1" : @" 0";
            // Splitting on spaces with empty entries removed accepts any run of spaces between
            // values, as the default beta text has before 0.0. Tabs are not separators.
            string[] sTrimList = txtTrimList.Text.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string[] sBetaList = txtBetaList.Text.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            _trimList.Clear();
            foreach (string trim in sTrimList)
            {
                // Any token that parses to zero, such as "0", "0.00" or "-0.0", becomes "0.0" so
                // the zero checks and file names below find it. Other tokens are kept as typed,
                // including ones that do not parse.
                _trimList.Add(double.TryParse(trim, out double value) && value == 0 ? "0.0" : trim.Trim());
            }
            _betaList.Clear();
            foreach (string beta in sBetaList)
            {
                // Same normalization as the trim list.
                _betaList.Add(double.TryParse(beta, out double value) && value == 0 ? "0.0" : beta.Trim());
            }
            // The sheets are built against the 0.0 trim and beta, so a run without them stops here.
            if (!_trimList.Contains("0.0") || !_betaList.Contains("0.0"))
            {
                AddStatus("Error: The trim and beta lists must both hold 0.0");
                return;
            }

            // copy data files to process folder
            try
            {
                AddStatus("Copying data file...");
                // Copying overwrites a copy left in Process by an earlier run. A missing file stops
                // the run.
                File.Copy(_projectPath + @"\points.txt", calculatorPath + @"\points.txt", true);
                File.Copy(_projectPath + @"\points_guide.txt", calculatorPath + @"\points_guide.txt", true);
                AddStatus("Copy completed");
            }
            catch (Exception ex)
            {
                // The whole exception text, stack trace included, goes to the status box.
                AddStatus("Error: Data file missing: " + ex);
                return;
            }

            // start  process
            string processTrim;
            string processBeta;

            // Parsed per line for the first two sheets: field 0 of a line is the height as an
            // integer and field 1 is the volume.
            int resultHeight;
            double resultVolume;

            // Would stay 0 without a zero trim, but the check above has already ruled that out.
            int zeroTrimIndex = 0;
            int index;

            // The finally block re-enables the button both after the runs and when the catch
            // returns early. The sheet building after it runs with the button already enabled.
            StartCalculatorBtn.Enabled = false;
            try
            {
                // create data with trim
                index = 0;
                foreach (string trimItem in _trimList)
                {
                    // A zero trim, however written, was stored as "0.0" above.
                    if (trimItem == "0.0")
                    {
                        // Taken before the increment, so it is the zero-based position of "0.0" in
                        // _trimList.
                        zeroTrimIndex = index;
                    }
                    // Incremented before the status line, so the count is 1-based: "(3/13)" for
                    // the third of the thirteen default trims.
                    index++;
                    Process process = new Process
                    {
                        StartInfo =
                        {
                            WorkingDirectory = calculatorPath,
                            FileName = @"volume_calculator.exe"
                        }
                    };

                    // The second argument is fixed at 0 for the trim runs, followed by the two
                    // reverse flags. For trim -1.5 with no box ticked this gives "-1.5 0 0 0".
                    processTrim = trimItem + " 0" + reverseTrim + reverseBeta;
                    process.StartInfo.Arguments = processTrim;
                    process.StartInfo.CreateNoWindow = false;
                    AddStatus("Calculator (" + index + "/" + _trimList.Count + ") for trim: " + processTrim + " ...");
                    process.Start();
                    // The runs go strictly one after another, and the UI thread blocks here until
                    // each process exits.
                    process.WaitForExit();
                    process.Dispose();
                    AddStatus("Completed for trim: " + processTrim);
                }

                // create data with beta
                index = 0;
                foreach (string betaItem in _betaList)
                {
                    index++;
                    Process process = new Process
                    {
                        StartInfo =
                        {
                            WorkingDirectory = calculatorPath,
                            FileName = @"volume_calculator.exe"
                        }
                    };

                    // Mirrors the trim runs with the first argument fixed at 0: beta 2.0 gives "0
                    // 2.0 0 0".
                    processBeta = @"0 " + betaItem + reverseTrim + reverseBeta;
                    process.StartInfo.Arguments = processBeta;
                    process.StartInfo.CreateNoWindow = false;
                    AddStatus("Calculator (" + index + "/" + _betaList.Count + ") for beta: " + processBeta + " ...");
                    process.Start();
                    process.WaitForExit();
                    process.Dispose();
                    AddStatus("Completed for beta: " + processBeta);
                }
            }
            catch (Exception ex)
            {
                // A start failure, such as the executable missing from Process, ends the click
                // here, before any workbook is made.
                AddStatus(string.Format("Exception Occurred :{0},{1}", ex.Message, ex.StackTrace));
                return;
            }
            finally
            {
                StartCalculatorBtn.Enabled = true;
            }

            // read result for trim 0.0
            StreamReader streamReader = new StreamReader(calculatorPath + @"\Result_" + _trimList[zeroTrimIndex] + @"-0.0.txt");
            // This is Result_0.0-0.0.txt, the zero-trim, zero-beta output, because
            // _trimList[zeroTrimIndex] is always "0.0".
            string text = streamReader.ReadToEnd();
            streamReader.Close();
            // Splitting on both CR and LF with empty entries removed gives one element per
            // non-blank line, whichever line ending the file uses.
            string[] lines = text.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            AddStatus(@"Creating Excel File...");
            // A fresh workbook is made on each run, so sheets from an earlier run are not carried
            // over.
            InitializeWorkbook();

            #region sheet1
            AddStatus(@" Creating Sheet 1...");
            ISheet sheet1 = _hssfworkbook.CreateSheet("Result");
            // Indices are zero-based, so each table starts at row 2, column B, with the first row
            // and column left empty.
            int sheetColumnStartIndex = 1;
            int sheetRowStartIndex = 1;

            int sheetRowIndex = 0;
            IRow row = sheet1.CreateRow(sheetRowIndex + sheetRowStartIndex);
            row.CreateCell(sheetColumnStartIndex).SetCellValue(@"Height (mm)");
            row.CreateCell(sheetColumnStartIndex + 1).SetCellValue(@"Volume (m3)");
            sheetRowIndex++;
            // Every line is written, negative heights included. A line with fewer than two fields
            // or a non-numeric field throws, which ends the click before anything is saved.
            foreach (string line in lines)
            {
                resultHeight = int.Parse(line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0].Trim());
                resultVolume = double.Parse(line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1].Trim());
                row = sheetColumnStartIndex > 2 ? sheet1.GetRow(sheetRowIndex + sheetRowStartIndex) : sheet1.CreateRow(sheetRowIndex + sheetRowStartIndex);
                row.CreateCell(sheetColumnStartIndex).SetCellValue(resultHeight);
                row.CreateCell(sheetColumnStartIndex + 1).SetCellValue(resultVolume);
                sheetRowIndex++;
            }
            #endregion

            #region sheet2
            AddStatus(@" Creating Sheet 2...");
            ISheet sheet2 = _hssfworkbook.CreateSheet("Result from 0");
            sheetColumnStartIndex = 1;
            sheetRowStartIndex = 1;

            sheetRowIndex = 0;
            row = sheet2.CreateRow(sheetRowIndex + sheetRowStartIndex);
            row.CreateCell(sheetColumnStartIndex).SetCellValue(@"Height (mm)");
            row.CreateCell(sheetColumnStartIndex + 1).SetCellValue(@"Volume (m3)");
            sheetRowIndex++;
            foreach (string line in lines)
            {
                resultHeight = int.Parse(line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0].Trim());
                // This sheet keeps only heights of zero and above. sheetRowIndex advances only for
                // written lines, so the rows stay contiguous.
                if (resultHeight >= 0)
                {
                    resultVolume = double.Parse(line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1].Trim());
                    row = sheetColumnStartIndex > 2 ? sheet2.GetRow(sheetRowIndex + sheetRowStartIndex) : sheet2.CreateRow(sheetRowIndex + sheetRowStartIndex);
                    row.CreateCell(sheetColumnStartIndex).SetCellValue(resultHeight);
                    row.CreateCell(sheetColumnStartIndex + 1).SetCellValue(resultVolume);
                    sheetRowIndex++;
                }
            }
            #endregion

            #region Sheet 3 A
            // Both lists are refilled from disk here with one DeltaFile and one ResultFile per
            // trim, in _trimList order.
            _deltaFiles.Clear();
            _resultFiles.Clear();

            // read files
            foreach (string trim in _trimList)
            {
                // Delta and Result names put the trim first and 0.0 second, e.g.
                // Delta_-1.5-0.0.txt.
                streamReader = new StreamReader(calculatorPath + @"\Delta_" + trim + @"-0.0.txt");
                text = streamReader.ReadToEnd();
                streamReader.Close();
                lines = text.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // Only field 1 is kept, as an integer. The height in field 0 is dropped, so the
                // sheet's row labels are positions, not heights.
                List<int> deltaValues = lines.Select(line => int.Parse(line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1].Trim())).ToList();
                _deltaFiles.Add(new DeltaFile
                {
                    TrimString = trim,
                    TrimDouble = double.Parse(trim),
                    Values = deltaValues
                });

                streamReader = new StreamReader(calculatorPath + @"\Result_" + trim + @"-0.0.txt");
                text = streamReader.ReadToEnd();
                streamReader.Close();
                lines = text.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // Pairs each line with its parsed height, drops negative heights and keeps field 1
                // as a double. This is the same filter as the second sheet.
                List<double> resultValues = lines.Select(line => new
                {
                    line,
                    height = int.Parse(line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0].Trim())
                }).Where(r => r.height >= 0).Select(r => double.Parse(r.line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1].Trim())).ToList();
                _resultFiles.Add(new ResultFile()
                {
                    TrimString = trim,
                    TrimDouble = double.Parse(trim),
                    Values = resultValues
                });
            }
            #endregion
            #region sheet3
            AddStatus(@" Creating Sheet 3: Trim Correction...");
            ISheet sheet3 = _hssfworkbook.CreateSheet("Trim Correction");
            sheetColumnStartIndex = 1;
            sheetRowStartIndex = 1;

            sheetRowIndex = 0;
            row = sheet3.CreateRow(sheetRowIndex + sheetRowStartIndex);

            // The list holds "0.0", as checked before the runs. The appended 0 makes the "0.0"
            // column one row longer than its file. That extra length is the row count used below.
            DeltaFile defaultFile = _deltaFiles.Where(t => t.TrimString == "0.0").First();
            defaultFile.Values.Add(0);
            // Headers start at column C (start 1 plus index 1), which leaves column B for the row
            // labels below.
            index = 1;
            foreach (DeltaFile deltaFile in _deltaFiles)
            {
                row.CreateCell(sheetColumnStartIndex + index).SetCellValue(deltaFile.TrimDouble);
                index++;
            }

            sheetRowIndex = 1;
            // For example, a zero-trim Delta file with 200 lines gives 201 here, so labels 0 to
            // 200 go into column B of rows 3 to 203.
            int deltaRowCount = _deltaFiles.First(t => t.TrimString == "0.0").Values.Count;
            for (int hIndex = 0; hIndex < deltaRowCount; hIndex++)
            {
                row = sheet3.CreateRow(sheetRowStartIndex + sheetRowIndex);
                // The label is the position hIndex, counting from 0.
                row.CreateCell(sheetColumnStartIndex).SetCellValue(hIndex);
                sheetRowIndex++;
            }

            index = 1;
            foreach (DeltaFile deltaFile in _deltaFiles)
            {
                sheetRowIndex = 1;
                // Each column starts at the row after the header. The loop above created all those
                // rows, so GetRow returns an existing row.
                foreach (int deltaValue in deltaFile.Values)
                {
                    row = sheet3.GetRow(sheetRowIndex + sheetRowStartIndex);
                    row.CreateCell(index + sheetColumnStartIndex).SetCellValue(deltaValue);
                    sheetRowIndex++;
                    // because of two many row, so we need get 0.0 length
                    if (sheetRowIndex > deltaRowCount)
                    {
                        // Stops once deltaRowCount values are written. A longer file is cut to the
                        // zero column's length and a shorter one leaves the bottom cells blank:
                        // with 201 rows, a file of 250 values writes 201.
                        break;
                    }
                }
                index++;
            }
            #endregion
            #region sheet4
            AddStatus(@" Creating Sheet 4: All Result...");
            ISheet sheet4 = _hssfworkbook.CreateSheet("All Result");
            sheetColumnStartIndex = 1;
            sheetRowStartIndex = 1;

            sheetRowIndex = 0;
            row = sheet4.CreateRow(sheetRowIndex + sheetRowStartIndex);

            index = 1;
            foreach (ResultFile resultFile in _resultFiles)
            {
                row.CreateCell(sheetColumnStartIndex + index).SetCellValue(resultFile.TrimDouble);
                index++;
            }

            sheetRowIndex = 1;
            // Nothing is appended for this sheet, so the row count is exactly the number of
            // zero-trim result values with height zero or above.
            int resultRowCount = _resultFiles.First(t => t.TrimString == "0.0").Values.Count;
            for (int hIndex = 0; hIndex < resultRowCount; hIndex++)
            {
                row = sheet4.CreateRow(sheetRowStartIndex + sheetRowIndex);
                row.CreateCell(sheetColumnStartIndex).SetCellValue(hIndex);
                sheetRowIndex++;
            }

            index = 1;
            foreach (ResultFile resultFile in _resultFiles)
            {
                sheetRowIndex = 1;
                foreach (double resultValue in resultFile.Values)
                {
                    row = sheet4.GetRow(sheetRowIndex + sheetRowStartIndex);
                    row.CreateCell(index + sheetColumnStartIndex).SetCellValue(resultValue);
                    sheetRowIndex++;
                    // because of two many row, so we need get 0.0 length
                    if (sheetRowIndex > resultRowCount)
                    {
                        break;
                    }
                }
                index++;
            }
            #endregion

            #region Sheet 5 A
            // Beta data is gathered the same way as the trim data, with the beta value kept in the
            // Trim members.
            _deltaBetaFiles.Clear();
            _resultBetaFiles.Clear();

            // read files
            foreach (string beta in _betaList)
            {
                // Beta file names put 0.0 first and the beta second, e.g. Delta_0.0-2.0.txt.
                streamReader = new StreamReader(calculatorPath + @"\Delta_0.0-" + beta + @".txt");
                text = streamReader.ReadToEnd();
                streamReader.Close();
                lines = text.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                List<int> deltaValues = lines.Select(line => int.Parse(line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1].Trim())).ToList();
                _deltaBetaFiles.Add(new DeltaFile
                {
                    TrimString = beta,
                    TrimDouble = double.Parse(beta),
                    Values = deltaValues
                });

                streamReader = new StreamReader(calculatorPath + @"\Result_0.0-" + beta + @".txt");
                text = streamReader.ReadToEnd();
                streamReader.Close();
                lines = text.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                List<double> resultValues = lines.Select(line => new
                {
                    line,
                    height = int.Parse(line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0].Trim())
                }).Where(r => r.height >= 0).Select(r => double.Parse(r.line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1].Trim())).ToList();
                _resultBetaFiles.Add(new ResultFile()
                {
                    TrimString = beta,
                    TrimDouble = double.Parse(beta),
                    Values = resultValues
                });
            }
            #endregion
            #region Sheet 5 : Beta
            AddStatus(@" Creating Sheet : Beta Correction...");
            sheetColumnStartIndex = 1;
            sheetRowStartIndex = 1;
            // The trim sheet variable is reused. The trim sheet is already in the workbook, so
            // only the reference changes.
            sheet3 = _hssfworkbook.CreateSheet("Beta Correction");

            sheetRowIndex = 0;
            row = sheet3.CreateRow(sheetRowIndex + sheetRowStartIndex);

            // As with the trim sheet, the zero-beta column gets one extra 0 and its new length
            // sets the row count. The lists were checked to hold "0.0", so First finds it.
            defaultFile = _deltaBetaFiles.Where(t => t.TrimString == "0.0").First();
            defaultFile.Values.Add(0);
            index = 1;
            foreach (DeltaFile deltaFile in _deltaBetaFiles)
            {
                row.CreateCell(sheetColumnStartIndex + index).SetCellValue(deltaFile.TrimDouble);
                index++;
            }

            sheetRowIndex = 1;
            deltaRowCount = _deltaBetaFiles.First(t => t.TrimString == "0.0").Values.Count;
            for (int hIndex = 0; hIndex < deltaRowCount; hIndex++)
            {
                row = sheet3.CreateRow(sheetRowStartIndex + sheetRowIndex);
                row.CreateCell(sheetColumnStartIndex).SetCellValue(hIndex);
                sheetRowIndex++;
            }

            index = 1;
            foreach (DeltaFile deltaFile in _deltaBetaFiles)
            {
                sheetRowIndex = 1;
                foreach (int deltaValue in deltaFile.Values)
                {
                    row = sheet3.GetRow(sheetRowIndex + sheetRowStartIndex);
                    row.CreateCell(index + sheetColumnStartIndex).SetCellValue(deltaValue);
                    sheetRowIndex++;
                    // because of two many row, so we need get 0.0 length
                    if (sheetRowIndex > deltaRowCount)
                    {
                        break;
                    }
                }
                index++;
            }
            #endregion

            #region sheet6 : All Beta result
            AddStatus(@" Creating Sheet : All Beta Result...");
            ISheet sheet6 = _hssfworkbook.CreateSheet("All Beta Result");
            sheetColumnStartIndex = 1;
            sheetRowStartIndex = 1;

            sheetRowIndex = 0;
            row = sheet6.CreateRow(sheetRowIndex + sheetRowStartIndex);

            index = 1;
            foreach (ResultFile resultFile in _resultBetaFiles)
            {
                row.CreateCell(sheetColumnStartIndex + index).SetCellValue(resultFile.TrimDouble);
                index++;
            }

            sheetRowIndex = 1;
            // The row count comes from the zero-beta results with heights of zero and above.
            resultRowCount = _resultBetaFiles.First(t => t.TrimString == "0.0").Values.Count;
            for (int hIndex = 0; hIndex < resultRowCount; hIndex++)
            {
                row = sheet6.CreateRow(sheetRowStartIndex + sheetRowIndex);
                row.CreateCell(sheetColumnStartIndex).SetCellValue(hIndex);
                sheetRowIndex++;
            }

            index = 1;
            foreach (ResultFile resultFile in _resultBetaFiles)
            {
                sheetRowIndex = 1;
                foreach (double resultValue in resultFile.Values)
                {
                    row = sheet6.GetRow(sheetRowIndex + sheetRowStartIndex);
                    row.CreateCell(index + sheetColumnStartIndex).SetCellValue(resultValue);
                    sheetRowIndex++;
                    // because of two many row, so we need get 0.0 length
                    if (sheetRowIndex > resultRowCount)
                    {
                        break;
                    }
                }
                index++;
            }
            #endregion

            // The order matters. The workbook is written before the move, and the move empties
            // Process of the result files, including the copied points files.
            WriteToFile();
            MoveCheckingFile();
            AddStatus("********** Calculator Complete ************");

        }

        /// <summary>
        /// Empties the project's Checking and Temp folders, then moves the top-level files out of
        /// Process. Names starting with ERROR go to Checking and everything else except
        /// volume_calculator.exe goes to Temp. Subfolders are neither cleared nor moved.
        /// </summary>
        private void MoveCheckingFile()
        {
            AddStatus("Move Checking File...");
            string processPath = Application.StartupPath + @"\Process\";
            DirectoryInfo dirInfo = new DirectoryInfo(processPath);
            string moveToPath = _projectPath + @"\Checking\";
            if (!Directory.Exists(moveToPath)) Directory.CreateDirectory(moveToPath);
            DirectoryInfo toDirInfo = new DirectoryInfo(moveToPath);
            // Clearing first matters because FileInfo.MoveTo throws when a file of the same name
            // already exists at the destination.
            foreach (FileInfo fi in toDirInfo.GetFiles())
            {
                fi.Delete();
            }

            moveToPath = _projectPath + @"\Temp\";
            if (!Directory.Exists(moveToPath)) Directory.CreateDirectory(moveToPath);
            DirectoryInfo toTempDirInfo = new DirectoryInfo(moveToPath);
            foreach (FileInfo fi in toTempDirInfo.GetFiles())
            {
                fi.Delete();
            }
            FileInfo[] files = dirInfo.GetFiles();
            // A lazy query over the array taken above, evaluated when its loop runs. StartsWith is
            // case-sensitive here, so a name such as "error.txt" goes to Temp.
            IEnumerable<FileInfo> fileList = files.Where(t => t.Name != @"volume_calculator.exe" && !t.Name.StartsWith("ERROR"));

            var errorFileList = files.Where(t => t.Name.StartsWith(@"ERROR"));
            foreach (FileInfo fileInfo in errorFileList)
            {
                fileInfo.MoveTo(toDirInfo.FullName + fileInfo.Name);
            }

            foreach (FileInfo fileInfo in fileList)
            {
                fileInfo.MoveTo(toTempDirInfo.FullName + fileInfo.Name);
            }
            AddStatus("Move completed.");
        }

        /// <summary>
        /// Saves the workbook twice: as Barem.xls in the project folder, then into a Client
        /// subfolder together with the lookup tool and its libraries from the program's own Client
        /// folder. Each part has its own try, so the second is attempted even if the first fails,
        /// and neither failure stops the caller from moving files afterwards.
        /// </summary>
        private void WriteToFile()
        {
            // Write the stream data of workbook to the project directory
            const string outFileName = @"Barem.xls";
            string path = _projectPath + @"\" + outFileName;

            try
            {
                // FileMode.Create overwrites an existing Barem.xls. If another program holds the
                // file open, the stream cannot be opened and the catch below reports it.
                FileStream file = new FileStream(path, FileMode.Create);
                _hssfworkbook.Write(file);
                file.Close();
                AddStatus("Create Excel Complete");
            }
            catch (Exception)
            {
                AddStatus("Create Excel Cancel");
                MessageBox.Show(@"Please close Barem.xls file!");
            }

            try
            {
                AddStatus("Create Client Tool...");
                // copy excel
                string toPath = _projectPath + @"\Client\";
                if (!Directory.Exists(toPath))
                {
                    Directory.CreateDirectory(toPath);
                }
                string fromPath = Application.StartupPath + @"\Client\";
                FileStream file = new FileStream(toPath + @"Barem.xls", FileMode.Create);
                _hssfworkbook.Write(file);
                file.Close();
                // These copies overwrite earlier versions. A missing source file lands in the
                // catch, which shows the same close-the-file message.
                File.Copy(fromPath + @"LookupAndCalculationTool.exe", toPath + @"LookupAndCalculationTool.exe", true);
                File.Copy(fromPath + @"LookupAndCalculationTool.vshost.exe", toPath + @"LookupAndCalculationTool.vshost.exe", true);
                File.Copy(fromPath + @"NPOI.dll", toPath + @"NPOI.dll", true);
                File.Copy(fromPath + @"Ionic.Zip.dll", toPath + @"Ionic.Zip.dll", true);
            }
            catch (Exception ex)
            {
                AddStatus("Error: " + ex);
                AddStatus("Create Client Tool Cancel");
                MessageBox.Show(@"Please close Barem.xls file!");
            }

            
        }

        /// <summary>
        /// Builds an empty workbook and sets the company and subject summary properties stored with
        /// the file.
        /// </summary>
        private void InitializeWorkbook()
        {
            _hssfworkbook = new HSSFWorkbook();

            ////create a entry of DocumentSummaryInformation
            DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
            dsi.Company = "RALTEREX Co.ltd";
            _hssfworkbook.DocumentSummaryInformation = dsi;

            ////create a entry of SummaryInformation
            SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
            si.Subject = "Volume Caculator - Parem Data";
            _hssfworkbook.SummaryInformation = si;
        }

        /// <summary>
        /// DoEvents lets the form repaint during the long synchronous run. Button clicks are also
        /// processed then; Start Calculator is disabled while the calculations run.
        /// </summary>
        private void AddStatus(string status)
        {
            // Each message goes on its own line with a "> " prefix, and AppendText also scrolls
            // the box to the new text.
            txtProcessResults.AppendText("> " + status + Environment.NewLine);
            Application.DoEvents();
        }
    }
}
