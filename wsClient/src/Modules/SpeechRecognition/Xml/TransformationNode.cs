/*
 * Concordance node for a TRN element: its output text, its transformation kind and the time span
 * of its input words. Start and End stay 0 unless NodeSelector sets them from an INP child.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    internal class TransformationNode : ConcordanceNode
    {
        public TransformationNode(string value, string type)
            : base(ConcordanceNodeType.Transformation, value)
        {
            this.TransformationType = ParseTransformationType(type);
        }

        public TransformationType TransformationType { get; set; }
        public double Start { get; set; }
        public double End { get; set; }

        internal static TransformationType ParseTransformationType(string type)
        {
            // Matches the codes exactly, including case. Any other value, including null, gives
            // None.
            switch (type)
            {
                case "IC": return TransformationType.InitialCaps;
                case "AR": return TransformationType.AlignReplace;
                case "NUM": return TransformationType.NumberFormat;
                case "PF": return TransformationType.PauseFiller;
                case "UNK": return TransformationType.Unknown;
                default: return TransformationType.None;
            }
        }
    }
}
