/*
 * Checks the split-audio validator against a 60-second job. The constructor sets the model to a
 * split that passes, and each refusal test moves one model field out of range. It then validates
 * the matching editor and compares the validator's ErrorText with a message looked up by key.
 * Refused bundles those three assertions.
 */
using System;
using System.Resources;
using DevExpress.XtraEditors;
using DrabeTia.Client;
using DrabeTia.Client.Modules.SplitAudio.Models;
using DrabeTia.Client.Modules.SplitAudio.Validators;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// The split-audio wizard's rule over its fields, for a 60-second job: each field's own range
    /// and, for the parts, whether the split leaves more than one part.
    /// </summary>
    public class SplitAudioValidatorTests : IDisposable
    {
        /// <summary>
        /// Expected messages come from the client assembly's resource table by key, so the tests
        /// need no hard-coded message text.
        /// </summary>
        private static readonly ResourceManager resources = new ResourceManager("DrabeTia.Client.Properties.Resources", typeof(FormMain).Assembly);

        /// <summary>
        /// The second argument is the job length in seconds, so every limit below is measured
        /// against 60.
        /// </summary>
        private readonly SplitAudioModel model = new SplitAudioModel(1001, 60);
        private readonly TimeEdit fromPosition = new TimeEdit();
        private readonly TimeEdit childLength = new TimeEdit();
        private readonly SpinEdit numberOfChildren = new SpinEdit();
        private readonly SpinEdit overlap = new SpinEdit();
        private readonly SplitAudioValidator validator;

        public SplitAudioValidatorTests()
        {
            // The valid default is a start at 0 s, parts of 20 s, 3 parts and a 2 s overlap; only
            // the time of day in each DateTime carries a value.
            model.NewStartSplitPositionDateTimeFormat = DateTime.Today;
            model.ChildLengthDateTimeFormat = DateTime.Today.AddSeconds(20);
            model.NumberOfChildren = 3;
            model.Overlap = 2;
            validator = new SplitAudioValidator(model, fromPosition, childLength, numberOfChildren, overlap);
        }

        public void Dispose()
        {
            // xUnit builds a new instance for each test and disposes it afterwards, so these
            // editors last for one test only.
            fromPosition.Dispose();
            childLength.Dispose();
            numberOfChildren.Dispose();
            overlap.Dispose();
        }

        [Fact]
        public void ASplitIntoPartsThatFitIsTaken()
        {
            // Each editor is validated on its own, and the second argument is null in every call
            // here.
            Assert.True(validator.Validate(fromPosition, null));
            Assert.True(validator.Validate(childLength, null));
            Assert.True(validator.Validate(numberOfChildren, null));
            Assert.True(validator.Validate(overlap, null));
            Assert.Equal(string.Empty, validator.ErrorText);
        }

        [Fact]
        public void AnOverlapBeyondItsLimitsIsRefused()
        {
            model.Overlap = -1;
            Refused(overlap, "ValueNotNegative");
            model.Overlap = 31;
            Refused(overlap, "ValueNotGreaterThan30");
            // A 20-second job tests the job-length limit: an overlap of 20 lies within 0 to 30,
            // but is refused because it is not below the job length.
            var shortJob = new SplitAudioValidator(new SplitAudioModel(1001, 20) { Overlap = 20 }, fromPosition, childLength, numberOfChildren, overlap);
            Assert.False(shortJob.Validate(overlap, null));
            Assert.Equal(resources.GetString("ValueNotGreaterThanJobLength"), shortJob.ErrorText);
        }

        [Fact]
        public void PartsThatLeaveOnlyOnePartAreRefused()
        {
            // A part as long as the job less a second is too long on its own.
            model.ChildLengthDateTimeFormat = DateTime.Today.AddSeconds(59);
            Refused(childLength, "ValueTooHigh");

            // From 30 s on, parts of 30 s give one part only.
            model.NewStartSplitPositionDateTimeFormat = DateTime.Today.AddSeconds(30);
            model.ChildLengthDateTimeFormat = DateTime.Today.AddSeconds(30);
            Refused(childLength, "SplitJobOnlyOneJobCreatedError");

            // Parts counted instead of timed: 30 parts from 30 s leave no room.
            childLength.Enabled = false;
            model.NumberOfChildren = 30;
            Refused(numberOfChildren, "NumberOfChildrenTooManyForLength");
        }

        private void Refused(System.Windows.Forms.Control control, string message)
        {
            // Checking that ErrorText is non-empty before comparing it tells a refusal with no
            // message apart from one with the wrong message.
            Assert.False(validator.Validate(control, null));
            Assert.NotEmpty(validator.ErrorText);
            Assert.Equal(resources.GetString(message), validator.ErrorText);
        }
    }
}
