/*
 * Lists transformation kinds; None is first and zero, so it is the default of an unset value.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    enum TransformationType
    {
        None,
        InitialCaps,
        NumberFormat,
        PauseFiller,
        AlignReplace,                            
        Unknown
    }
}
