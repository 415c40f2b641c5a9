using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using SSI.Data.IO;

namespace ClusterWin.ClusterProject
{
    /// <summary>
    /// The cases of a data file: a header row, then a row a case whose first column is the case
    /// ID. The computation and the Standardize / Center Data tool read, transform and write it here.
    /// </summary>
    public class ClusterData
    {
        public string IDLabel { get; private set; }
        public string[] Labels { get; private set; }
        public List<ClusterCase> Cases { get; private set; }
        /// <summary>
        /// IDs of the rows left out for a missing or non-numeric value.
        /// </summary>
        public List<string> LeftOut { get; private set; }
        private CultureInfo culture;

        public int NumRows
        {
            get { return Cases.Count + LeftOut.Count; }
        }

        /// <summary>
        /// Reads the case ID and the variables named in lstLabels (null: every column after the
        /// ID) of each row, with the culture's list separator and number format.
        /// </summary>
        public static ClusterData Read(string strFile, CultureInfo culture, IList<string> lstLabels)
        {
            string[][] aastrRows;
            using (CSVFileReader reader = CSVFileReader.Open(strFile, culture))
                aastrRows = reader.ReadToEnd(null, "");
            if (aastrRows.Length == 0)
                throw new Exception(string.Format("The data file '{0}' is empty.", strFile));
            string[] astrHeader = aastrRows[0].Select(s => s.Trim()).ToArray();
            int[] aiColumns;
            if (lstLabels == null)
                aiColumns = Enumerable.Range(1, astrHeader.Length - 1).ToArray();
            else
            {
                aiColumns = new int[lstLabels.Count];
                for (int v = 0; v < lstLabels.Count; v++)
                {
                    int iColumn = Array.IndexOf(astrHeader, lstLabels[v].Trim(), 1);
                    if (iColumn < 0)
                        iColumn = Array.IndexOf(astrHeader, lstLabels[v].Trim());
                    if (iColumn < 0)
                        throw new Exception(string.Format("The variable '{0}' is not in the data file '{1}'.", lstLabels[v], strFile));
                    aiColumns[v] = iColumn;
                }
            }

            ClusterData data = new ClusterData
            {
                IDLabel = astrHeader[0],
                Labels = aiColumns.Select(c => astrHeader[c]).ToArray(),
                Cases = new List<ClusterCase>(),
                LeftOut = new List<string>(),
                culture = culture
            };
            for (int r = 1; r < aastrRows.Length; r++)
            {
                string[] astrRow = aastrRows[r];
                double[] adValues = new double[aiColumns.Length];
                bool bValid = true;
                for (int v = 0; v < aiColumns.Length && bValid; v++)
                    bValid = aiColumns[v] < astrRow.Length && double.TryParse(astrRow[aiColumns[v]].Trim(),
                        NumberStyles.Float | NumberStyles.AllowThousands, culture, out adValues[v]);
                string strID = astrRow[0].Trim();
                if (bValid)
                    data.Cases.Add(ClusterCase.Create(strID, adValues));
                else
                    data.LeftOut.Add(strID);
            }
            return data;
        }

        /// <summary>
        /// Standardizes each variable (z-scores, with the n - 1 standard deviation; a constant
        /// variable becomes 0), then centers each case on its own mean over the variables.
        /// </summary>
        public void Transform(bool bStandardize, bool bCenter)
        {
            int n = Cases.Count;
            if (bStandardize && n > 0)
            {
                for (int v = 0; v < Labels.Length; v++)
                {
                    double dMean = Cases.Average(c => c[v]);
                    double dSD = n > 1 ? Math.Sqrt(Cases.Sum(c => (c[v] - dMean) * (c[v] - dMean)) / (n - 1)) : 0.0;
                    foreach (ClusterCase c in Cases)
                        c[v] = dSD > 0.0 ? (c[v] - dMean) / dSD : 0.0;
                }
            }
            if (bCenter && Labels.Length > 0)
            {
                foreach (ClusterCase c in Cases)
                {
                    double dMean = c.Variables.Average();
                    for (int v = 0; v < c.NumVariables; v++)
                        c[v] -= dMean;
                }
            }
        }

        /// <summary>
        /// Writes the header and the cases as read, with the values as they are now.
        /// </summary>
        public void Write(string strFile)
        {
            using (StreamWriter writer = new StreamWriter(strFile, false, new UTF8Encoding(false)))
            {
                writer.WriteLine(CsvLine(new[] { IDLabel }.Concat(Labels), culture));
                foreach (ClusterCase c in Cases)
                    writer.WriteLine(CsvLine(new[] { c.ID }.Concat(c.Variables.Select(d => d.ToString("R", culture))), culture));
            }
        }

        /// <summary>
        /// A CSV line with the culture's list separator; a field holding it or a quote is quoted.
        /// </summary>
        internal static string CsvLine(IEnumerable<string> fields, CultureInfo culture)
        {
            string strSeparator = (culture ?? CultureInfo.CurrentCulture).TextInfo.ListSeparator;
            if (string.IsNullOrEmpty(strSeparator))
                strSeparator = ",";
            strSeparator = strSeparator.Substring(0, 1);
            return string.Join(strSeparator, fields.Select(f => f.Contains(strSeparator) || f.Contains("\"")
                ? "\"" + f.Replace("\"", "\"\"") + "\"" : f));
        }
    }
}
