/*
 * Pins the wire form that ParameterSerializer uses for AllocateToTypistParameters. Serialize turns
 * the properties into key/value pairs named parm1 to parm8, with every value as a string.
 * Deserialize<T> reads a NameValueCollection back into a new instance.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Drabetia.Dictation.Core.Errors;
using Drabetia.Dictation.Data.Entities;
using Drabetia.Dictation.Data.Requests;
using Xunit;

namespace DrabeTia.Tests.Data
{
    public class ParameterSerializerTests
    {
        [Fact]
        public void RequestIsSentAsNumberedParametersWithTheUserTypeSwapped()
        {
            var parameters = new AllocateToTypistParameters
            {
                UserId = 3000,
                Password = "secret",
                UserType = UserType.Typist,
                UpdateType = UpdateType.wsUpdateAllocateToTypist,
                JobNumber = 1234,
                NewTypist = -7,
                IgnoreChecks = true
            };

            var sent = ParameterSerializer.Serialize(parameters).ToDictionary(pair => pair.Key, pair => pair.Value);

            // Booleans go out as "1" and "0" and enums as digit strings; IsRetypeRequest, never
            // set, still gets its own parameter, parm8.
            Assert.Equal(new Dictionary<string, string>
            {
                { "parm1", "3000" }, { "parm2", "secret" }, { "parm3", "1" }, { "parm4", "4" },
                { "parm5", "1234" }, { "parm6", "-7" }, { "parm7", "1" }, { "parm8", "0" }
            }, sent);
        }

        [Fact]
        public void RequestIsReadBackFromNumberedParameters()
        {
            var request = new NameValueCollection
            {
                { "parm1", "3000" }, { "parm2", "(NULL)" }, { "parm3", "1" }, { "parm4", "4" },
                { "parm5", "1234" }, { "parm7", "2" }, { "parm8", "false" }
            };

            var read = ParameterSerializer.Deserialize<AllocateToTypistParameters>(request);

            // "(NULL)" reads as null, the missing parm6 leaves NewTypist at 0, "2" reads as true
            // and "false" as false.
            Assert.Equal(new object[] { 3000, null, UserType.Typist, UpdateType.wsUpdateAllocateToTypist, 1234, 0, true, false },
                new object[] { read.UserId, read.Password, read.UserType, read.UpdateType, read.JobNumber, read.NewTypist, read.IgnoreChecks, read.IsRetypeRequest });

            // An unreadable boolean such as "perhaps" makes Deserialize throw DictationException
            // instead of defaulting the flag.
            request["parm7"] = "perhaps";
            Assert.Throws<DictationException>(() => ParameterSerializer.Deserialize<AllocateToTypistParameters>(request));
        }
    }
}
