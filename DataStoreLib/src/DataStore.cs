/*
 * Writes a header row and batches of variable samples as semicolon-separated lines, rolling over
 * to a numbered sibling file once more than 80000 data rows have been written. The output stream
 * is opened either by the filename constructor or by SaveFile through a save dialog. SaveHeader
 * and SaveData write only while a stream exists, and each flushes after writing. StopSave closes
 * the current stream, and NewFile reuses it before opening the next file.
 */
namespace DataStoreLib
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using DataAnalyserLib;
    using Microsoft.Win32;

    /// <summary>
    /// Writes variable data to CSV files.
    /// </summary>
    public class DataStore : IDataStore
    {
        /// <summary>
        /// The out stream.
        /// </summary>
        private StreamWriter _outStream;

        /// <summary>
        /// The rows counter.
        /// </summary>
        private int _rowsCounter;

        /// <summary>
        /// Suffix number of the current output file; it starts at 1 and is incremented before
        /// naming, so the first rollover file gets (2).
        /// </summary>
        private uint _fileCounter;
        /// <summary>
        /// Base path from which NewFile derives the rollover file's directory and name.
        /// </summary>
        private string _path;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataStore"/> class.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public DataStore(Stream stream)
        {
        }

        /// <summary>
        /// Opens the file immediately; append true keeps existing content, false overwrites it.
        /// </summary>
        public DataStore(String filename, Boolean append)
        {            
            _outStream = new StreamWriter(filename, append);
            _rowsCounter = 0;
            _fileCounter = 1;
            _path = filename;
        }

        /// <summary>
        /// No stream is open until SaveFile succeeds, so SaveData writes nothing and SaveHeader
        /// only fills LineText.
        /// </summary>
        public DataStore()
        {
            _outStream = null;
            _rowsCounter = 0;
            _fileCounter = 1;
            _path = "";
        }

        /// <summary>
        /// Saves the file.
        /// </summary>
        /// <returns>
        /// True if a file was chosen and opened for writing.
        /// </returns>
        public bool SaveFile()
        {
            string path = SaveDialog();

            // An empty path means the dialog was cancelled.
            if (path != "")
            {
                _path = path;
                // If opening fails, _path already holds the new path while the method returns
                // false.
                try
                {
                    _outStream = new StreamWriter(_path, false);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        private String SaveDialog()
        {
            // Configure save file dialog box
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "Document"; // Default file name
            dlg.DefaultExt = ".csv"; // Default file extension
            dlg.Filter = "Text documents (.csv)|*.csv"; // Filter files by extension

            // Show save file dialog box
            bool? result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // Save document
                return dlg.FileName;
            }

            // A cancelled or closed dialog yields an empty string, which SaveFile treats as no
            // choice.
            return "";
        }

        /// <summary>
        /// Saves the header.
        /// </summary>
        /// <param name="row">
        /// The row.
        /// </param>
        public void SaveHeader(CsvRow row)
        {
            StringBuilder builder = new StringBuilder();
            bool firstColumn = true;
            if (row != null)
            {
                foreach (string value in row)
                {
                    if (!firstColumn)
                    {
                        builder.Append(';');
                    }

                    // A value containing a quote or semicolon is wrapped in quotes with inner
                    // quotes doubled, so a"b becomes "a""b"; other values are written unchanged.
                    if (value.IndexOfAny(new char[] { '"', ';' }) != -1)
                    {
                        // Escape quotation marks by doubling them.
                        builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                    }
                    else
                    {
                        builder.Append(value);
                    }

                    firstColumn = false;
                }

                // The joined line is stored on the row even when no stream is open.
                row.LineText = builder.ToString();
                if (_outStream != null)
                {
                    _outStream.WriteLine(row.LineText);
                    _outStream.Flush();
                }
            }
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <param name="DataList">
        /// The data list.
        /// </param>
        public void SaveData(List<IVariable> DataList)
        {
            // Rollover is checked before writing, so a file can exceed the limit by one batch: a
            // counter at 79999 plus a batch of 5 ends at 80004, and the next call starts a new
            // file.
            if (_rowsCounter > 80000)
            {
                NewFile();
            }

            if (DataList != null && DataList.Count > 0 && _outStream != null)
            {
                StringBuilder builder = new StringBuilder();
                int MaxValuesNum = MaxNumValues(DataList);
                // Row i holds the i-th sample of every variable as timestamp;value pairs; with
                // variables of 3 and 1 samples, three rows are written and the second variable is
                // padded with placeholders in rows two and three.
                for (int i = 0; i < MaxValuesNum; i++)
                {
                    foreach (IVariable variable in DataList)
                    {
                        // Add Timestamp
                        if (variable.Values != null && variable.Values.Count > i)
                        {
                            // Only the time of day, to microseconds, is written; the date is
                            // dropped.
                            builder.Append(variable.Values[i].TimeStamp.ToString("HH:mm:ss.ffffff"));
                            builder.Append(';');
                            builder.Append(variable.Values[i].Value.ToString());
                            builder.Append(';');
                        }
                        else
                        {
                            builder.Append("--:--:--");
                            builder.Append(';');
                            builder.Append("--");
                            builder.Append(';');
                        }
                    }

                    _outStream.WriteLine(builder.ToString());
                    builder.Clear();
                }

                _rowsCounter += MaxValuesNum;
                _outStream.Flush();
            }
        }

        /// <summary>
        /// Returns the largest Values count, skipping variables whose Values is null; 0 for a null
        /// list, so SaveData writes no rows.
        /// </summary>
        private int MaxNumValues(List<IVariable> DataList)
        {
            int num = 0;

            if (DataList != null)
            {
                foreach (IVariable variable in DataList)
                {
                    if (variable.Values != null)
                    {
                        int len = variable.Values.Count;
                        if (len > num)
                        {
                            num = len;
                        }
                    }
                }
            }

            return num;
        }

        /// <summary>
        /// Stops the save.
        /// </summary>
        public void StopSave()
        {
            if (_outStream != null)
            {
                _outStream.Close();
            }
        }

        /// <summary>
        /// Creates a new file.
        /// </summary>
        private void NewFile()
        {
            // Closes the current file before the next one is opened.
            StopSave();
            _fileCounter++;
            _rowsCounter = 0;
            // For C:\out\data.csv with counter 2 this gives C:\out\data(2).csv; the extension is
            // always .csv.
            string fname = Path.GetDirectoryName(_path) + "\\" + Path.GetFileNameWithoutExtension(_path) + "(" + _fileCounter.ToString() + ")" + ".csv";
            _outStream = new StreamWriter(fname, false);
        }
    }
}
