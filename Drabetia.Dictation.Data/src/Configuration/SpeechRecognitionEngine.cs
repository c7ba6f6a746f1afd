/*
 * Speech recognition engine choices. None is 0, so it is the default for an unset field.
 */
namespace Drabetia.Dictation.Data.Configuration
{
    public enum SpeechRecognitionEngine
    {
        None,
        Dragon,
        QSR,
        DragonSpeechKit,
        DmpeNms
    }
}
