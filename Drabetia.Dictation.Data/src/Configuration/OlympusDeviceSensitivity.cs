/*
 * Device sensitivity modes. Variable is 0, so it is the default value.
 */
namespace Drabetia.Dictation.Data.Configuration
{
    public enum OlympusDeviceSensitivity
    {
        Variable,
        Conference,
        Dictation
    }
}
