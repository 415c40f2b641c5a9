/*
 * Tests reading ensemble files. Each test writes CSV text to a temporary file, opens it with
 * EnsembleFile.Open, and checks case counts, the group-count headers, case numbers and per-case
 * labels. It also checks how IsValid and the throwing properties respond to quoted,
 * foreign-separator, ragged, text-id, empty and one-group input.
 */
using System;
using System.Globalization;
using System.IO;
using ClusterWin.ClusterProject;
using Xunit;

namespace ClusterWin.Tests
{
    /// <summary>
    /// EnsembleFile reading its files through CSVFileReader.
    /// </summary>
    public class EnsembleFileTests
    {
        /// <summary>
        /// An empty culture name gives the invariant culture, whose list separator is a comma.
        /// </summary>
        private static EnsembleFile Open(string strText, string strCulture = "")
        {
            string strFile = Path.GetTempFileName();
            File.WriteAllText(strFile, strText);
            return EnsembleFile.Open(strFile, null, new CultureInfo(strCulture));
        }

        [Fact]
        public void ReadsQuotedFields()
        {
            // The header's 2 and 3 become the group solutions. The quoted case ids "1" and "2"
            // still read as case numbers, and file[1] is the second case's row of labels.
            EnsembleFile file = Open("ID,2,3\n\"1\",1,2\n\"2\",\"2\",3\n");
            Assert.Equal(2, file.NumCases);
            Assert.Equal(new[] { 2, 3 }, file.GroupSolutions);
            Assert.Equal(new[] { 1, 2 }, file.CaseNumbers);
            Assert.Equal(new[] { 2, 3 }, file[1]);
            Assert.True(file.IsValid());
        }

        [Fact]
        public void ReadsWithTheListSeparatorOfAnotherCulture()
        {
            // Under de-DE the fields split on semicolons, yet the quoted "case;1" stays a single
            // id. file[0, 1] is case 0 in the second solution.
            EnsembleFile file = Open("ID;2;4\n\"case;1\";1;4\n", "de-DE");
            Assert.Equal(2, file.NumSolutions);
            Assert.Equal("case;1", file.GetCaseID(0));
            Assert.Equal(4, file[0, 1]);
        }

        [Fact]
        public void RaggedRowIsRefused()
        {
            EnsembleFile file = Open("ID,2,3\n1,1,2\n2,1\n");
            // The ragged third row is only reported when NumSolutions is read, not when the file
            // is opened.
            Exception ex = Assert.Throws<Exception>(() => file.NumSolutions);
            Assert.Contains("does not match", ex.Message);
            Assert.False(file.IsValid());
        }

        [Fact]
        public void TextCaseNumberKeepsItsIdButHasNoCaseNumber()
        {
            // Text ids are kept as they are, while asking for numeric case numbers throws; the
            // file still counts as valid.
            EnsembleFile file = Open("ID,2\nA,1\nB,2\n");
            Assert.Equal("B", file.GetCaseID(1));
            Assert.Throws<Exception>(() => file.CaseNumbers);
            Assert.True(file.IsValid());
        }

        [Fact]
        public void EmptyFileHasNoCasesAndIsNotValid()
        {
            EnsembleFile file = Open("");
            Assert.Equal(0, file.NumCases);
            Assert.Contains("appears to be empty", Assert.Throws<Exception>(() => file.NumSolutions).Message);
            Assert.False(file.IsValid());
        }

        [Fact]
        public void SolutionOfOneGroupIsNotValid()
        {
            // The header value 1 declares a one-group solution.
            Assert.False(Open("ID,1,2\n1,1,2\n").IsValid());
        }
    }
}
