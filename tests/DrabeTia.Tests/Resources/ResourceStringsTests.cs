/*
 * Checks that generated and numbered resource strings come back with their placeholders filled in.
 */
using DrabeTia.Client.Resources;
using Xunit;

namespace DrabeTia.Tests.Resources
{
    public class ResourceStringsTests
    {
        [Fact]
        public void LangStringsFormatMethodFillsTheEmbeddedText()
        {
            var caption = LangStrings.JobInfoCaptionFormat(1234, "Smith");

            Assert.Contains("1234", caption);
            Assert.Contains("Smith", caption);
            Assert.DoesNotContain("{", caption);
        }

        [Fact]
        public void NumberedStringComesBackFormattedAndAMissingOneEmpty()
        {
            var resource = new wsclsResource();

            var message = resource.GetResourceString(136, 404L);

            Assert.Contains("404", message);
            Assert.DoesNotContain("{", message);
            Assert.NotEmpty(resource.GetResourceString(396));
            // An unknown number, here 1, gives an empty string rather than an exception.
            Assert.Equal(string.Empty, resource.GetResourceString(1));
        }
    }
}
