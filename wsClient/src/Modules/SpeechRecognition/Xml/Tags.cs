/*
 * Holds the element and attribute names used in speech recognition XML. XML names are
 * case-sensitive, so each value must match exactly; for example, "Id" and "WRD_Id" differ in case
 * from the element names around them.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    static class Tags
    {
        public const string Transformation = "TRN";
        public const string TransformationType = "Type";
        /// <summary>
        /// These five TransformationType strings pair by name with the TransformationType enum
        /// members other than None, from IC for InitialCaps through UNK for Unknown.
        /// </summary>
        public const string TransformationTypeInitialCaps = "IC";
        public const string TransformationTypeNumberFormat = "NUM";
        public const string TransformationTypePauseFiller = "PF";
        public const string TransformationTypeAlignReplace = "AR";
        public const string TransformationTypeUnknown = "UNK";
        public const string Input = "INP";
        public const string Output = "OUT";
        public const string AutoPunctation = "AP";
        public const string Spaces = "SPC";
        public const string Tabs = "TAB";
        public const string NewLine = "NL";
        public const string NewParagraph = "NP";
        public const string NoSpeech = "NOSPEECH";
        public const string Body = "BODY";
        public const string Rendering = "RENDERING";
        public const string Recognition = "RECOGNITION";
        public const string Utterance = "UTT";
        public const string Id = "Id";
        public const string Start = "Start";
        public const string End = "End";
        public const string Word = "WRD";
        public const string WordReference = "REF";
        public const string WordReferenceAttribute = "WRD_Id";
        public const string Confidence = "C";
        public const string SpeechRecognitionToken = "SRT";
    }
}
