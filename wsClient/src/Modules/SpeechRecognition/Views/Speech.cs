/*
 * Defines inheritable attached properties that tag text elements with speech timing, word id and
 * confidence. Because Inherits is true, a value set on a paragraph or span is read by every
 * element nested inside it unless that element overrides it. The static Get/Set pairs are the
 * accessors the correction view uses to read and write these values.
 */
using System.Windows;

namespace DrabeTia.Client.Modules.SpeechRecognition.Views
{
    public class Speech : DependencyObject
    {
        /// <summary>
        /// Marks an element that has no audio timing yet. The correction view tests for values at
        /// or below this.
        /// </summary>
        public const double UnknownAudioPosition = -1.0;

        /// <summary>
        /// Registered attached, so any DependencyObject can carry the value, not only Speech
        /// instances.
        /// </summary>
        public static readonly DependencyProperty WordProperty = DependencyProperty.RegisterAttached(
            "Word", typeof (int), typeof (Speech), new FrameworkPropertyMetadata {Inherits = true});

        /// <summary>
        /// Only Start defaults to the unknown marker. End, Confidence and Word fall back to 0.
        /// </summary>
        public static readonly DependencyProperty StartProperty = DependencyProperty.RegisterAttached(
            "Start", typeof (double), typeof (Speech),
            new FrameworkPropertyMetadata {Inherits = true, DefaultValue = UnknownAudioPosition});

        public static readonly DependencyProperty EndProperty = DependencyProperty.RegisterAttached(
            "End", typeof (double), typeof (Speech), new FrameworkPropertyMetadata {Inherits = true});

        public static readonly DependencyProperty ConfidenceProperty = DependencyProperty.RegisterAttached(
            "Confidence", typeof (double), typeof (Speech), new FrameworkPropertyMetadata {Inherits = true});

        /// <summary>
        /// AffectsRender is false, so changing the position does not force a re-render of the
        /// element.
        /// </summary>
        public static readonly DependencyProperty AudioPositionProperty = DependencyProperty.RegisterAttached(
            "AudioPosition", typeof (double), typeof (Speech),
            new FrameworkPropertyMetadata {Inherits = true, AffectsRender = false});

        /// <summary>
        /// The cast relies on the registered double type. Reading on an element that has no value
        /// set returns the inherited value or the default.
        /// </summary>
        public static double GetAudioPosition(DependencyObject o)
        {
            return (double) o.GetValue(AudioPositionProperty);
        }

        public static void SetAudioPosition(DependencyObject o, double value)
        {
            o.SetValue(AudioPositionProperty, value);
        }

        public static int GetWord(DependencyObject o)
        {
            return (int) o.GetValue(WordProperty);
        }

        public static void SetWord(DependencyObject o, int value)
        {
            o.SetValue(WordProperty, value);
        }

        public static double GetEnd(DependencyObject o)
        {
            return (double) o.GetValue(EndProperty);
        }

        public static void SetEnd(DependencyObject o, double value)
        {
            o.SetValue(EndProperty, value);
        }

        public static double GetStart(DependencyObject o)
        {
            return (double) o.GetValue(StartProperty);
        }

        public static void SetStart(DependencyObject o, double value)
        {
            o.SetValue(StartProperty, value);
        }

        public static double GetConfidence(DependencyObject o)
        {
            return (double) o.GetValue(ConfidenceProperty);
        }

        public static void SetConfidence(DependencyObject o, double value)
        {
            o.SetValue(ConfidenceProperty, value);
        }
    }
}
