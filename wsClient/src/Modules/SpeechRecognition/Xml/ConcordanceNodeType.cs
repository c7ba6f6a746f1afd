namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    /// <summary>
    /// Indicates the type of concordance data that was found.
    /// </summary>
    public enum ConcordanceNodeType
    {
        /// <summary>
        /// No type has been set.
        /// </summary>
        None,
        /// <summary>
        /// Nodes of type space
        /// </summary>
        Spaces, 
        /// <summary>
        /// Nodes of type paragraph
        /// </summary>
        Paragraph, 
        /// <summary>
        /// Node prefixed by a tab.
        /// </summary>
        Tabs, 
        /// <summary>
        /// Nodes of type newline.
        /// </summary>
        Newlines,       
        /// <summary>
        /// Word concordance node.
        /// </summary>
        Word,           
        /// <summary>
        /// Indicates no speech to this point, also meaning breathing.
        /// </summary>
        NoSpeech,
        /// <summary>
        /// Represents a autopunctation block.
        /// </summary>
        AutoPunctuation,
        /// <summary>
        /// Represents a transformation block.
        /// </summary>
        Transformation
    }
}
