using System;
using System.Linq;
using System.Globalization;
using SSI.Data.IO;             // for data file reading
using SSI.Application;        // for progress meter

namespace ClusterWin.ClusterProject
{
    /// <written>February 2009</written>
    /// <summary>
    /// This class is used to open and access data from an ensemble comparison
    /// file.  The format of such a file is
    /// 
    /// ID, class1, class2, class3, ..., classN
    /// Case1, valA, valB, valC, ..., valZ
    /// ....
    /// CaseN, valA, valB, valC, ..., valZ
    /// 
    /// where CaseN is the unique ID for the Nth case, class1...classN are the
    /// IDs(numbers) for pre-clustered groups, and valA ... valZ are integer
    /// values representing the assigned class number for the specific case
    /// in the specific pre-clustered group.
    /// </summary>
    internal class EnsembleFile
    {
        #region Members

        // the name of the file as it was opened
        string strFile = String.Empty;

        // the column labels read from the opened csv file
        string[] astrLabels;

        // the fields read from the opened csv file
        // The first row of each column contains the unique case ID.
        string[][] aastrFields;

        // the number of solutions (grouping variables from the comparison)
        int iNumSolutions;
        /// <summary>
        /// This stays true until the first read of NumSolutions; after that the count and the row
        /// check are not run again, even if the read threw partway.
        /// </summary>
        bool bNumSolutionsInit = true;

        // the number of cases being compared
        int iNumCases;
        /// <summary>
        /// This stays true until the first read of NumCases, which caches the count.
        /// </summary>
        bool bNumCasesInit = true;

        #endregion
        #region Properties

        /// <summary>
        /// Gets the number of ensembles being compared.
        /// </summary>
        public int NumSolutions
        {
            get
            {
                // The first read checks that every row, header included, has the same number of
                // fields as row 0, so a ragged file fails here and not later in Parse.
                if (bNumSolutionsInit)
                {
                    iNumSolutions = 0;
                    if (aastrFields.Length >= 1)
                    {
                        // The first column holds the case ID, so a header of "ID, 1, 2, 3" gives 3
                        // solutions.
                        iNumSolutions = aastrFields[0].Length - 1;
                        foreach (string[] s in aastrFields)
                        {
                            if (s.Length != iNumSolutions + 1)
                                throw new Exception(String.Format(
                                    "The number of groups ({0}) for case {1} " +
                                    "does not match the first/header line ({2}).",
                                    s.Length - 1, s[0], iNumSolutions));
                        }
                    }

                    bNumSolutionsInit = false;
                }

                // This runs on every read, so a file whose rows hold only an ID column throws each
                // time and is never returned as zero.
                if (iNumSolutions== 0)
                    throw new Exception(
                        String.Format("The file '{0}' appears to be empty.",
                        strFile));
                                    
                return iNumSolutions;
            }
        }

        /// <summary>
        /// Gets the number of cases in the comparison.
        /// </summary>
        public int NumCases
        {
            get
            {
                // Row 0 is the header line and is not counted, so 101 rows give 100 cases, and an
                // empty file gives 0 without throwing.
                if (bNumCasesInit)
                {
                    iNumCases = 0;
                    if (aastrFields.Length >= 1)
                        iNumCases = aastrFields.Length - 1;

                    bNumCasesInit = false;
                }

                return iNumCases;
            }
        }

        /// <summary>
        /// Gets the group sizes for each group in the group comparison.
        /// </summary>
        public int[] GroupSolutions
        {
            get
            {
                // Header cells after the ID column must parse as integers; each header value is
                // read as the group count for that solution.
                int[] aiGroups = new int[NumSolutions];
                for (int i = 0; i < NumSolutions; ++i)
                    aiGroups[i] = Parse(0, i + 1);
                return aiGroups;
            }
        }

        /// <summary>
        /// Gets the case numbers for all entries in the file.
        /// </summary>
        public int[] CaseNumbers
        {
            get
            {
                int[] aiCases = new int[NumCases];
                try
                {
                    // Case rows start at index 1, after the header, and their first column must
                    // parse as an integer, so text IDs make this getter throw even though
                    // GetCaseID would return them.
                    for (int i = 0; i < NumCases; ++i)
                        aiCases[i] = Parse(i + 1, 0);
                }
                catch
                {
                    // Any failure, a ragged row included, is reported as this one generic message,
                    // and the specific detail from Parse is lost.
                    throw new Exception(
                        "An error occurred parsing case numbers.  The file " +
                        "may contain text fields when numeric fields are " +
                        "expected.");
                }
                return aiCases;
            }
        }

        /// <summary>
        /// Gets the value of a variable/grouping in the constructed file.
        /// </summary>
        public int this[int iCase, int iVar]
        {
            get 
            {
                // Indexes are zero-based over data only: iCase 0 is file row 1 and iVar 0 is
                // column 1, skipping the header and the ID column.
                try { return Parse(iCase + 1, iVar + 1); }
                catch
                {
                    throw new Exception(
                        "An error occurred parsing variables.  The file " +
                        "may contain text fields when numeric fields are " +
                        "expected.");
                }
            }
        }

        /// <summary>
        /// Gets the set of variables/groupings for a specific case.
        /// </summary>
        public int[] this[int iCase]
        {
            get
            {
                try
                {
                    // NumSolutions is read here first, so a ragged or empty file also ends up in
                    // the generic message below.
                    int[] aiVars = new int[NumSolutions];
                    for (int i = 0; i < NumSolutions; ++i)
                        aiVars[i] = this[iCase, i];
                    return aiVars;
                }
                catch
                {
                    throw new Exception(
                        "An error occurred parsing variables.  The file " +
                        "may contain text fields when numeric fields are " +
                        "expected.");
                }
             }
        }

        #endregion


        #region Construction

        // use static creators instead
        private EnsembleFile() { }

        /// <summary>
        /// Opens a group comparison file and returns an opened EnsembleFile
        /// </summary>
        /// <param name="strFile">Path to file to open</param>
        /// <param name="progress">Progress meter</param>
        /// <param name="locale">Culture used to read the file</param>
        /// <returns>Loaded ensemble comparison file.</returns>
        public static EnsembleFile Open(string strFile,
            SSI.Application.IProgressMeter progress, 
            System.Globalization.CultureInfo locale)
        {
            // create the object
            EnsembleFile ensemble = new EnsembleFile();

            // store the file name for error reporting purposes
            ensemble.strFile = strFile;

            // use the CSVFileReader to read the file from the disk
            using (CSVFileReader reader = CSVFileReader.Open(strFile, locale))
            {
                // save the labels
                ensemble.astrLabels = reader.GetFirstRow();
                // After the header has been taken, the result is still stored from index 0 down,
                // and every index in this class treats row 0 as the header; the empty string
                // passed here is the reader's own argument.
                ensemble.aastrFields = reader.ReadToEnd(progress, "");
            }

            // return the created object
            return ensemble;
        }


        /// <summary>
        /// Gets the unique case identifier for a case with the specific index.
        /// </summary>
        /// <param name="iCase">Case index.</param>
        /// <returns>
        /// Case identifier for case at index <i>iCase</i>.
        /// </returns>
        public string GetCaseID(int iCase)
        {
            // No parsing is done here, so text IDs come back unchanged; an index outside 0 to
            // NumCases - 1 throws IndexOutOfRangeException.
            return aastrFields[iCase + 1][0];
        }

        #endregion


        #region Methods

        /// <summary>
        /// Determines if the object was initialized with valid data.
        /// </summary>
        /// <returns>
        /// Flag indicating if the opened file was a valid ensemble comparison.
        /// returns true if the file is valid; otherwise false.
        /// </returns>
        public bool IsValid()
        {
            // try checking for issues, that invalidity the collected data
            try
            {
                // make sure all solutions have at least 2 groups
                foreach (int iNumGroups in GroupSolutions)
                    if (iNumGroups <= 1)
                        throw new Exception();
            }
            catch // handle any exceptions that may have occurred...
            { return false; } // ... and report an invalid file

            // otherwise, indicate the file is valid
            return true;
        }

        #endregion


        #region Support Methods

        /// <summary>
        /// Does housekeeping for parsing fields by column/row index.
        /// </summary>
        /// <param name="x">Row index</param>
        /// <param name="y">Column index</param>
        /// <returns>Parsed value</returns>
        private int Parse(int x, int y)
        {
            // verify that the parameters are within bounds
            if (x < 0 || x >= aastrFields.Length)
                throw new Exception(String.Format(
                    "In '{0}', the row index {1} is invalid.",
                    this.strFile, x + 1));
            // Rows are checked one by one, because row lengths are not checked until NumSolutions
            // has been read.
            if (y < 0 || y >= aastrFields[x].Length)
                throw new Exception(String.Format(
                    "In '{0}', the column index {1} is invalid.",
                    this.strFile, y + 1));

            // Get the string for the specified field
            String strField = aastrFields[x][y];

            // Make sure the field isn't empty
            if (strField.Trim().Length == 0)
                throw new Exception(String.Format(
                    "In '{0}', row {1}, column {2}, there is an empty field where " +
                    "a number is expected.", strFile, x + 1, y + 1));

            // Parse the string into a value size
            int val = 0;
            // Int32.TryParse with no culture argument uses the current thread culture, not the
            // locale given to Open, and it accepts leading and trailing white space.
            if (!Int32.TryParse(strField, out val))
                throw new Exception(String.Format(
                    "In '{0}', row {1}, column {2}, the value '{3}' cannot be " +
                    "converted to a number.", this.strFile, x + 1, y + 1,
                    strField));

            // Row and column numbers in the messages above are one-based file positions, so x + 1
            // is the line in the file, counting the header as line 1.
            return val;
        }

        #endregion
    }
}
