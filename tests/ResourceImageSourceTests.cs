using System;
using System.IO;
using Common.Theme;
using Xunit;

namespace Common.Tests
{
    public class ResourceImageSourceTests
    {
        /// <summary>
        /// Before LoadTheme has run there is no resource table: the indexer gives null and logs
        /// nothing.
        /// </summary>
        [Fact]
        public void IndexerBeforeAnyThemeIsLoadedGivesNullWithoutLogging()
        {
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Null(ResourceImageSource.Instance["WindowBackground"]);
            }
            finally
            {
                Console.SetOut(original);
            }
            Assert.Equal("", output.ToString());
        }
    }
}
