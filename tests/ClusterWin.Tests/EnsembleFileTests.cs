using System.Globalization;
using System.IO;
using ClusterWin.ClusterProject;
using Xunit;

namespace ClusterWin.Tests
{
    public class EnsembleFileTests
    {
        private static string Write(string strText)
        {
            string strFile = Path.GetTempFileName();
            File.WriteAllText(strFile, strText);
            return strFile;
        }

        [Fact]
        public void ReadsQuotedFieldsThroughTheReader()
        {
            EnsembleFile file = EnsembleFile.Open(Write("ID,2,3\n\"1\",1,2\n\"2\",\"2\",3\n"), null, CultureInfo.InvariantCulture);
            Assert.Equal(2, file.NumCases);
            Assert.Equal(new[] { 2, 3 }, file.GroupSolutions);
            Assert.Equal(new[] { 2, 3 }, file[1]);
            Assert.True(file.IsValid());
        }
    }
}
