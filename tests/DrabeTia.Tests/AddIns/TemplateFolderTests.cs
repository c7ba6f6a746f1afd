using System;
using System.IO;
using System.Linq;
using DrabeTia.Client.Shared.AddIns;
using DrabeTia.Client.TemplateManager;
using Xunit;

namespace DrabeTia.Tests.AddIns
{
    /// <summary>
    /// The template folder add-in ("Folder Storage") as AddInsManager loads it from the program's
    /// folder: the template a job gets from the folder tree of its facility, author, department
    /// and job type.
    /// </summary>
    public class TemplateFolderTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DrabeTiaTemplates" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AJobGetsTheClosestTemplateOfItsFacilityAuthorDepartmentAndJobType()
        {
            var manager = new AddInsManager(AppDomain.CurrentDomain.BaseDirectory);
            manager.Initialize();
            var templates = manager.FindAddIns<ITemplateManager>().Single(addIn => addIn.Metadata.Name == "Folder Storage").Value;
            Assert.True(templates.SetTemplatePath(folder));
            Func<string> template = () => templates.GetTemplate("Demo", "Dr Ann Baker", "Cardiology", "Letter");
            Func<string, string> place = path =>
            {
                var file = Path.Combine(folder, "Demo", path);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, path);
                return file;
            };

            Assert.Equal(string.Empty, template());
            // The author's own template comes before the job type's, and that before the department's.
            var department = place("Departments/Cardiology/Template_Cardiology__.dot");
            Assert.Equal(department, template());
            var jobType = place("Jobtypes/Letter/Template__Letter_.dot");
            Assert.Equal(jobType, template());
            var author = place("Authors/Dr Ann Baker/Template___Dr Ann Baker.dot");
            Assert.Equal(author, template());
            // Another facility's templates are not the job's.
            Assert.Equal(string.Empty, templates.GetTemplate("Other", "Dr Ann Baker", "Cardiology", "Letter"));

            // A template added for the job's own author, department and job type comes first and
            // is not replaced by a second one.
            var letter = Path.Combine(folder, "letter.dot");
            File.WriteAllText(letter, "letter");
            Assert.True(templates.AddTemplate(letter, "Demo", "Dr Ann Baker", "Cardiology", "Letter"));
            Assert.False(templates.AddTemplate(letter, "Demo", "Dr Ann Baker", "Cardiology", "Letter"));
            Assert.Equal(Path.Combine(folder, "Demo", "Authors", "Dr Ann Baker", "Template_Cardiology_Letter_Dr Ann Baker.dot"), template());
            Assert.True(templates.RemoveTemplate("Demo", "Dr Ann Baker", "Cardiology", "Letter"));
            Assert.Equal(author, template());
        }
    }
}
