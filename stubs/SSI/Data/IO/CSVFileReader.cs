// Stand-in for the maker's shared framework (SSI): a CSV reader using a culture's list separator.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using SSI.Application;

namespace SSI.Data.IO
{
    public class CSVFileReader : IDisposable
    {
        private readonly TextReader oReader;
        private readonly char cSeparator;
        private readonly List<string[]> lstRows = new List<string[]>();
        private bool bAtEnd;

        private CSVFileReader(TextReader reader, CultureInfo locale)
        {
            oReader = reader;
            string strSeparator = (locale ?? CultureInfo.CurrentCulture).TextInfo.ListSeparator;
            cSeparator = string.IsNullOrEmpty(strSeparator) ? ',' : strSeparator[0];
        }

        /// <summary>
        /// Opens a file whose fields are split by the list separator of the given culture.
        /// </summary>
        public static CSVFileReader Open(string strFile, CultureInfo locale)
        {
            return new CSVFileReader(new StreamReader(strFile, Encoding.UTF8, true), locale);
        }

        /// <summary>
        /// The first row of the file; it stays the first row that ReadToEnd returns. An empty
        /// file gives an empty array.
        /// </summary>
        public string[] GetFirstRow()
        {
            if (lstRows.Count == 0 && !ReadRow())
                return new string[0];
            return lstRows[0];
        }

        /// <summary>
        /// Every row of the file, from the first, as fields. The progress meter, when given,
        /// follows the lines read, with the message beside it.
        /// </summary>
        public string[][] ReadToEnd(IProgressMeter progress, string strMessage)
        {
            if (progress != null)
                progress.Begin();
            while (ReadRow())
            {
                if (progress != null)
                    progress.SetPosition(lstRows.Count, strMessage);
            }
            if (progress != null)
                progress.End();
            return lstRows.ToArray();
        }

        /// <summary>
        /// Reads one record, honouring double quotes (a doubled quote inside is one quote, and
        /// a quoted field may hold separators and line breaks). Blank lines are skipped.
        /// </summary>
        private bool ReadRow()
        {
            while (!bAtEnd)
            {
                string strLine = oReader.ReadLine();
                if (strLine == null)
                {
                    bAtEnd = true;
                    return false;
                }
                if (strLine.Trim().Length == 0)
                    continue;

                List<string> lstFields = new List<string>();
                StringBuilder strbField = new StringBuilder();
                bool bQuoted = false;
                int i = 0;
                while (true)
                {
                    if (i >= strLine.Length)
                    {
                        if (bQuoted)
                        {
                            string strNext = oReader.ReadLine();
                            if (strNext != null)
                            {
                                strbField.Append('\n');
                                strLine = strNext;
                                i = 0;
                                continue;
                            }
                        }
                        break;
                    }
                    char c = strLine[i++];
                    if (bQuoted)
                    {
                        if (c != '"')
                            strbField.Append(c);
                        else if (i < strLine.Length && strLine[i] == '"')
                        {
                            strbField.Append('"');
                            i++;
                        }
                        else
                            bQuoted = false;
                    }
                    else if (c == '"')
                        bQuoted = true;
                    else if (c == cSeparator)
                    {
                        lstFields.Add(strbField.ToString());
                        strbField.Length = 0;
                    }
                    else
                        strbField.Append(c);
                }
                lstFields.Add(strbField.ToString());
                lstRows.Add(lstFields.ToArray());
                return true;
            }
            return false;
        }

        public void Dispose()
        {
            oReader.Dispose();
        }
    }
}
