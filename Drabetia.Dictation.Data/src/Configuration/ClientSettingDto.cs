
/*
 * Plain data holder for one named client setting with a string value and a lock flag.
 */
namespace Drabetia.Dictation.Data.Configuration
{
    public class ClientSettingDto
    {
        public System.Guid Id { get; set; }

        public string Value { get; set; }

        public bool IsLocked { get; set; }

        public string Name { get; set; }
    }
}
