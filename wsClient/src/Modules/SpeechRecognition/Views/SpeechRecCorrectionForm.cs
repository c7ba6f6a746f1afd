/*
 * Shows a ribbon window where a typist reviews and edits the speech-recognised text of the current
 * job in one of two editors. For a SpeechKit job, a DevExpress RichEditControl loads the job's RTF
 * file and the corrections service opens a session and VUI controller. For any other job, a WPF
 * correction control hosted in an ElementHost shows a FlowDocument. That document comes from a
 * saved XAML file, or is built from the recogniser's XML with word timings, or falls back to the
 * RTF. ShowSRForm must run before HideSRForm or any save path, because it creates viewModel and
 * sets _isSpeechKit and usingRTF. Ribbon handlers send undo, redo, spelling, font and colour
 * changes to the active editor, store choices in Settings.Default, and report completion through
 * the SpeechRec event.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraSpellChecker;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Forms;
using ColorConverter = System.Windows.Media.ColorConverter;
using Color2 = System.Windows.Media.Color;
using DrabeTia.Client.Modules.SpeechRecognition.Document;
using DrabeTia.Client.Modules.SpeechRecognition.Models;
using DrabeTia.Client.Modules.SpeechRecognition.Xml;
using DrabeTia.Client.Modules.SpeechRecognition.SpellChecker.DevExpress;
using DrabeTia.Client.Properties;
using DrabeTia.Client.Resources;
using DrabeTia.Client.SRSynching;
using DrabeTia.Client.SpeechKit;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Libraries.Diagnostics;
using Button = System.Windows.Controls.Button;
using Clipboard = System.Windows.Forms.Clipboard;
using Color = System.Drawing.Color;
using DataFormats = System.Windows.Forms.DataFormats;
using DataObject = System.Windows.Forms.DataObject;
using File = System.IO.File;
using Font = System.Drawing.Font;
using FontFamily = System.Drawing.FontFamily;
using MessageBox = System.Windows.Forms.MessageBox;
using Nullable = System.Nullable;
using Path = System.IO.Path;
using Point = System.Windows.Point;
using RibbonControl = DevExpress.XtraBars.Ribbon.RibbonControl;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using Size = System.Drawing.Size;
using TextBox = System.Windows.Controls.TextBox;
using WpfCursors = System.Windows.Input.Cursors;
using WpfImage = System.Windows.Controls.Image;
using WpfKeyEventArgs = System.Windows.Input.KeyEventArgs;
using FlowDocument = System.Windows.Documents.FlowDocument;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using Drabetia.Dictation.Core.Services.Media.Vox;

namespace DrabeTia.Client.Modules.SpeechRecognition.Views
{
    /// <summary>
    /// One instance handles one job at a time. ShowSRForm, HideSRForm and the FormClosing path
    /// share viewModel, _isSpeechKit and usingRTF, and each ShowSRForm call sets these again.
    /// </summary>
    public class SpeechRecCorrectionForm : RibbonForm
    {
        /// <summary>
        /// The job whose VOX, RTF, XML and XAML files this form reads and writes, and whose audio
        /// handler drives both word highlighting and word-click seeking.
        /// </summary>
        private readonly TypistCurrentJob currentJob ;
        /// <summary>
        /// While true, ribbonControl1_ItemClick returns before acting on any click.
        /// </summary>
        private bool updatingToolbar = false;
        private string language ;
        /// <summary>
        /// Null until ShowSRForm runs. The font, colour, highlighting and save handlers dereference
        /// it, so they depend on ShowSRForm having run first.
        /// </summary>
        private SpeechCorrectionModel viewModel;
        /// <summary>
        /// Value given back to viewModel.AudioPosition when the highlighting toggle is switched on
        /// again.
        /// </summary>
        private float audioPosition;
        /// <summary>
        /// True when the shown document came from the RTF file, either for a SpeechKit job or as
        /// the fallback when no XAML or XML could be loaded. SetRtfFontSize and SetRtfFontFamily
        /// act only while it is true.
        /// </summary>
        private bool usingRTF;
        /// <summary>
        /// Raised with the job number and a reason, either correction complete or incomplete, so
        /// the owner can move the job on.
        /// </summary>
        public event PlaybackEventHandler SpeechRec;
        /// <summary>
        /// Copied from currentJob.IsSpeechKit in ShowSRForm. Every handler checks it to choose the
        /// RichEditControl path over the WPF view model.
        /// </summary>
        private bool _isSpeechKit;
        private readonly SpeechKitCorrectionsService _speechKitCorrectionsService;
        private readonly TypistSettings _typistSettings;
        private readonly DevExpressDictionaryService _dictionaryService;
        /// <summary>
        /// Created in the constructor and handed to the corrections service, but only added to
        /// Controls for SpeechKit jobs.
        /// </summary>
        private RichEditControl _rtSpeechRecognition;

        private System.ComponentModel.IContainer components;
        private RibbonControl ribbonControl1;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroupPlayback;
        private RibbonStatusBar ribbonStatusBar1;
        private BarButtonItem barButtonCorrectionComplete;
        private BarCheckItem barCheckSpellingAuto;
        private BarCheckItem barCheckShowChanges;
        private RibbonPageGroup ribbonPageGroupOptions;
        private BarButtonItem barButtonIncomplete;
        private ApplicationMenu applicationMenu;
        private BarButtonItem barButtonUndo;
        private BarButtonItem barButtonRedo;
        private PictureBox pictureBoxSpeech;
        private BarCheckItem barButtonHighlighting;
        private System.Windows.Forms.Integration.ElementHost elementHost;
        private DevExpress.XtraSpellChecker.SpellChecker spellChecker;
        private BarButtonItem barButtonXaml;
        private BarCheckItem barMouseNavigation;
        private BarEditItem barFont;
        private RepositoryItemFontEdit repositoryItemFontEdit;
        private BarButtonGroup barButtonGroup1;
        private BarListItem barListItemFontSize;
        private RibbonPageGroup ribbonPageGroupAppearance;
        private BarEditItem barEditItemFontSize;
        private RepositoryItemComboBox repositoryItemComboBoxFontSize;
        private BarEditItem barEditItemHighlightForeground;
        private RepositoryItemColorPickEdit repositoryItemHighlightColorPickEdit;
        private BarEditItem barEditItemHighlightBackground;
        private RepositoryItemColorPickEdit repositoryItemBackgroundColorPickEdit;
        private BarButtonGroup barButtonGroup2;
        private BarButtonGroup barButtonGroup3;
        private RibbonPageGroup ribbonPageGroupCorrection;

        /// <summary>
        /// The null-conditional invoke means raising the event with no subscribers does nothing.
        /// </summary>
        protected virtual void OnSpeechRec(PlaybackEventArgs e)
        {
            SpeechRec?.Invoke(this, e);
        }

        /// <summary>
        /// InitializeComponent runs first so the colour picker repository items exist before their
        /// AutomaticColor is set. The rich edit control is built here rather than by the designer
        /// and is given to the corrections service with the job before any document is loaded into
        /// it.
        /// </summary>
        public SpeechRecCorrectionForm(TypistCurrentJob currentJob, SpeechKitCorrectionsService speechKitCorrectionsService, TypistSettings typistSettings, DevExpressDictionaryService dictionaryService)
        {
            InitializeComponent();
            this.currentJob = currentJob;
            _speechKitCorrectionsService = speechKitCorrectionsService;
            _typistSettings = typistSettings;
            _dictionaryService = dictionaryService;
            _rtSpeechRecognition = new RichEditControl();
            _speechKitCorrectionsService.InjectCurrentJob(_rtSpeechRecognition, currentJob);
        
            // Sets the pickers' automatic choice to the view model's default highlight colours,
            // converted from WPF colours to Windows Forms colours.
            repositoryItemBackgroundColorPickEdit.AutomaticColor = SpeechCorrectionModel.DefaultHighlightBackground.ToWindowsFormsColor();
            repositoryItemHighlightColorPickEdit.AutomaticColor = SpeechCorrectionModel.DefaultHighlightForeground.ToWindowsFormsColor();
        }

        /// <summary>
        /// Configures and shows the form for currentJob, or returns at once when the job needs no
        /// SR check. Any exception is logged, and the corrections service's VUI controller is
        /// closed with true, the same call the discard path of DocumentSavePrompt makes. The form
        /// is left as far as setup got.
        /// </summary>
        public void ShowSRForm()
        {
            try
            {
                Logger.Debug("Initializing the Speech Rec Correction Form");
                
                if (!currentJob.IsSRCheckRequired)
                {
                    Logger.Debug($"Speech Rec Correction Form currentJob.IsSRCheckRequired={currentJob.IsSRCheckRequired}");
                    return;
                }
                
                // Even though we create this upfront (only for the first typed job at runtime), we need it fully configured,
                //      e.g. visible height/width
                //      set correctly, so we have to do it 'on the fly'.
                if (!staticClassMembers.formFirstTimeInitializeDone)
                    FormFirstTimeInit();

                // The caption carries the job number and the author name. The name passes through
                // Utility.GetSafeString before formatting.
                ribbonControl1.ApplicationDocumentCaption = LangStrings.JobInfoCaptionFormat(currentJob.JobNumber, Utility.GetSafeString(currentJob.Author("A_NAME")));

                barButtonHighlighting.Checked = Settings.Default.SpeechRecognitionCorrectionHighlighting;
                // A fresh view model is made on each call, so no document or undo history from a
                // previous call carries over.
                viewModel = new SpeechCorrectionModel();

                #region Set up RTF Start Padding

                // segmentOffset and totalVoice are in seconds. Both stay 0 when the first voice
                // segment starts right after the header, and a 0 offset skips the end-time check
                // further down.
                double segmentOffset = 0;
                double totalVoice = 0;
                using (var fileStream = File.Open(currentJob.FilenameVOX, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Only the VOX header is read, through a read-only stream that allows other
                    // readers.
                    AudioFileHeader fileHeader = VoxAudioFileReader.ReadHeader(fileStream);
                    AudioFileSegment firstSegment = fileHeader.Segments[fileHeader.FirstSeg];
                    // Integer bytes are divided by a double rate, which gives fractional seconds.
                    // Example: a first segment starting 16000 bytes past the header with
                    // AverageBytesPerSec 8000 gives segmentOffset 2.0.
                    int initialSilence = firstSegment.StartLocation - AudioFileHeader.headerLength;
                    if (initialSilence > 0)
                    {
                        double bytesPerSec = currentJob.audioMethodHandler.AverageBytesPerSec;
                        segmentOffset = initialSilence / bytesPerSec;
                        totalVoice = fileHeader.TotVoiceLen / bytesPerSec;
                    }
                }

                #endregion

                // Subscribed before any document is loaded. OnAudioPositionChanged ignores events
                // while correction data is missing or highlighting is off.
                currentJob.AudioPositionChanged += OnAudioPositionChanged;
                
    #region   Restore old settings for font/fontSize/colors

    // The stored size is converted to int and mirrored into the ribbon combo so both show the same
    // value.
    viewModel.FontSize = Convert.ToInt32(Settings.Default.SpeechRecognitionCorrectionFontSize);
                barEditItemFontSize.EditValue = viewModel.FontSize;

    Logger.Debug($"ShowSRForm viewModel.FontSize={viewModel.FontSize} Settings.Default.SpeechRecognitionCorrectionFontSize={Settings.Default.SpeechRecognitionCorrectionFontSize}");
    var fontFamily = "Segoe UI";        // Same as SpeechCorrectionModel FontFamily default
    // The saved name replaces the default only when WPF's installed system font families contain
    // it. Any exception while building the FontFamily keeps the default.
    if (!string.IsNullOrWhiteSpace(Settings.Default.SpeechRecognitionCorrectionFont))
    {
        try
        {
            var testFontFamily = new System.Windows.Media.FontFamily(Settings.Default.SpeechRecognitionCorrectionFont);
            if (System.Windows.Media.Fonts.SystemFontFamilies.Contains(testFontFamily))
            {
                fontFamily = Settings.Default.SpeechRecognitionCorrectionFont;
            }
        }
        catch
        {
        }
    }
    viewModel.FontFamily = fontFamily;
                barFont.EditValue = fontFamily;

    // ColourHelpers.ParseColor falls back to the model's default colour. The result is used twice:
    // as a WPF brush for the view model and as a Windows Forms colour for the picker.
    var highlightBackground = ColourHelpers.ParseColor(Settings.Default.SpeechRecognitionCorrectionHighlightBackground, SpeechCorrectionModel.DefaultHighlightBackground.Color);
    viewModel.HighlightBackground = new SolidColorBrush(highlightBackground);
                barEditItemHighlightBackground.EditValue = highlightBackground.ToWindowsFormsColor();
                // Both picker items are made visible here. The SpeechKit branch below hides them
                // again.
                barEditItemHighlightBackground.Visibility = BarItemVisibility.Always;

    var highlightForeground = ColourHelpers.ParseColor(Settings.Default.SpeechRecognitionCorrectionHighlightForeground, SpeechCorrectionModel.DefaultHighlightForeground.Color);
    viewModel.HighlightForeground = new SolidColorBrush(highlightForeground);
                barEditItemHighlightForeground.EditValue = highlightForeground.ToWindowsFormsColor();
                barEditItemHighlightForeground.Visibility = BarItemVisibility.Always;

    // One stored setting drives both the checkbox and the view model through the chained
    // assignment.
    barMouseNavigation.Checked = viewModel.IsMouseNavigationEnabled = Settings.Default.SpeechRecognitionCorrectionSyncAudio;

    #endregion

                // Clicking a word seeks the audio only when it is stopped or playing; any other
                // state is logged and ignored. Times are scaled by 1000 in each direction. A word
                // at 2.5 is sent as 2500, and OnAudioPositionChanged divides the handler's
                // Position by 1000 back into the view model's unit.
                viewModel.WordClicked += (sender, args) =>
                {
                    if (currentJob.audioMethodHandler.AudioState != AudioStates.stopped && currentJob.audioMethodHandler.AudioState != AudioStates.playing)
                    {
                        Logger.Debug("Speech Rec Correction Form AudioState=" + currentJob.audioMethodHandler.AudioState);
                        return;
                    }

                    currentJob.audioMethodHandler.Reposition(args.AudioStartPosition * 1000);
                };

                // The WPF control is built on every call, even on the SpeechKit path, where it is
                // never hosted.
                var correctionControl = new SpeechRecognitionCorrection(viewModel);
                viewModel.CommandTarget = correctionControl.textBox;
                // Keeps the Undo and Redo ribbon buttons enabled in step with the view model.
                viewModel.PropertyChanged += ViewModelOnPropertyChanged;

                // Both editors are removed first so that a repeat call ends up hosting only the
                // one chosen below. Removing a control that is not in the collection does nothing.
                Controls.Remove(_rtSpeechRecognition);
                Controls.Remove(elementHost);

                #region Resolve Document and Format

                _isSpeechKit = currentJob.IsSpeechKit;

                // SpeechKit path: the RTF goes into the RichEditControl, the playback group and
                // highlight colour pickers are hidden, and the saved font is applied. The form is
                // then sized as on the other path, the spell checker is set up last, and the
                // method returns before any XAML or XML handling.
                if (_isSpeechKit)
                {
                    usingRTF = true;
                    _rtSpeechRecognition.LoadDocument(currentJob.FilenameRTF, DocumentFormat.Rtf);
                    _rtSpeechRecognition.Dock = DockStyle.Fill;
                    Controls.Add(_rtSpeechRecognition);
                    SetSpeechKitRichTextBox();

                    // A session is opened only when none is open. Either way the VUI controller is
                    // then opened for this job's SpeechKit document id.
                    if (!_speechKitCorrectionsService.IsSessionOpen)
                    {
                        _speechKitCorrectionsService.OpenSession(_typistSettings.SpeechKitPartnerName, _typistSettings.SpeechKitPartnerCode);
                        _speechKitCorrectionsService.OpenVuiController(currentJob.SpeechKitDocumentId);
                    }
                    else
                        _speechKitCorrectionsService.OpenVuiController(currentJob.SpeechKitDocumentId);

                    ribbonPageGroupPlayback.Visible = false;
                    ribbonPageGroupAppearance.Visible = true;
                    barEditItemHighlightBackground.Visibility = BarItemVisibility.Never;
                    barEditItemHighlightForeground.Visibility = BarItemVisibility.Never;
                    // LoadDocument brings in the RTF's own fonts, so the saved family and size are
                    // applied over the whole document afterwards.
                    rtSpeechRecognition_SetFont();
                    Logger.Debug($"Speech Rec Correction Form ribbonControl1.ApplicationCaption={ribbonControl1.ApplicationCaption}");
                    Text = ribbonControl1.ApplicationCaption;
                    Logger.Debug("Speech Rec Correction Form set visible");
                    Visible = true;
                    
                    Logger.Debug($"Speech Rec Width={Width} Height={Height} Screen.Width={Screen.FromControl(this).Bounds.Width} Screen.Height={Screen.FromControl(this).Bounds.Height}");

                    // Keeps the window within the screen with a 10 pixel margin. Example: a width
                    // of 2000 on a screen 1920 wide becomes 1910.
                    if (Width > Screen.FromControl(this).Bounds.Width)
                        Width = Screen.FromControl(this).Bounds.Width - 10;
                    if (Height > Screen.FromControl(this).Bounds.Height)
                        Height = Screen.FromControl(this).Bounds.Height - 10;

                    SetSpellChecker();
                    return;
                }

                // If there is an existing corrections file, load that first
                Logger.Debug($"Speech Rec Correction Form check for XAML={currentJob.FilenameXaml}");
                // A XAML file written by an earlier DocumentSave wins over the recogniser XML, so
                // earlier corrections reopen. A load failure is logged and leaves Document null,
                // so the XML is tried next.
                if (File.Exists(currentJob.FilenameXaml))
                {
                    try
                    {
                        Logger.Debug($"Existing XAML correction file found: {currentJob.FilenameXaml}");
                        using (FileStream file = File.Open(currentJob.FilenameXaml, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            viewModel.Document = (FlowDocument)XamlReader.Load(file);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Error("Couldn't load XAML correction file", e);
                    }
                }

                // No existing xaml, so read in xml
                if (viewModel.Document == null)
                {
                    try   // Any exceptions we handle off them reading in the XML
                    {
                        Logger.Debug($"Speech Rec Correction Form check for XML={currentJob.FilenameXML}");
                        // A missing XML file is only logged. Document stays null, which leads to
                        // the RTF fallback below.
                        if (!File.Exists(currentJob.FilenameXML))
                        {
                            Logger.Error($"There is no matching Dragon correction XML: {currentJob.FilenameXML}");
                        }
                        else
                        {
                            Logger.Debug("Speech Rec Correction Form XML found");
                            // The file is read with code page 1252, the encoding named in the
                            // empty-body declaration checked next.
                            string corrected = File.ReadAllText(currentJob.FilenameXML, System.Text.Encoding.GetEncoding(1252));
                            // A file that is exactly the declaration plus an empty BODY, compared
                            // case-insensitively, holds no words. It is skipped, which leaves the
                            // RTF fallback.
                            if (corrected.Equals("<?xml version=\"1.0\" encoding=\"windows-1252\"?><BODY></BODY>", StringComparison.OrdinalIgnoreCase))
                            {
                                Logger.Info("Correction XML came from WSR; WSR is not supported yet, so ignoring.");
                            }
                            else
                            {
                                // Determine if the file began with preceding silence, and if it does
                                // move the start time to 0 seconds.
                                if (segmentOffset > 0)
                                {
                                    // Reads the value of the last End attribute in the text; pos +
                                    // 5 skips past the five characters of End=". If that time plus
                                    // 2 exceeds totalVoice, the offset is reset to 0. Example:
                                    // totalVoice 30 and a last End of 29.5 gives 31.5, so the
                                    // offset is dropped. A last End of 20 keeps it.
                                    int pos = corrected.LastIndexOf("End=\"");
                                    if (pos > 0)
                                    {
                                        var end = corrected.IndexOf("\"", pos + 5);
                                        if (end > pos)
                                        {
                                            // The digits between the opening and closing quotes go
                                            // through Utility.GetSafeDouble.
                                            var endTime = Utility.GetSafeDouble(corrected.Substring(pos + 5, end - pos - 5));
                                            if (endTime + 2 > totalVoice)
                                            {
                                                segmentOffset = 0;
                                            }
                                        }
                                    }
                                }

                                // The parser receives the (possibly reset) offset. The converter
                                // turns the parsed nodes into the FlowDocument the WPF control
                                // shows.
                                var concordance = new ConcordanceParser().Parse(corrected, segmentOffset);
                                var converter = new ConcordanceToDocumentConverter();
                                viewModel.Document = converter.Convert(concordance.Nodes);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Error("Couldn't read in correction XML file", e);
                    }
                }

                // The WPF host is used for every non-SpeechKit job, including the RTF fallback.
                elementHost.Child = correctionControl;
                Controls.Add(elementHost);

                // if no xml or xaml, degrade to RTF
                usingRTF = false;
                // Fallback: the RTF is loaded into an empty FlowDocument through a TextRange.
                // usingRTF is set to true first so that SetRtfFontSize and SetRtfFontFamily then
                // apply the saved font to the loaded text. IsCorrectionDataMissing stops
                // highlighting and XAML saving, and the playback group is hidden because there are
                // no timings.
                if (viewModel.Document == null)
                {
                    Logger.Warning("Correction data couldn't be loaded, so disabling syncing and loading RTF");
                    viewModel.Document = new FlowDocument();
                    using (FileStream fileRTF = File.OpenRead(currentJob.FilenameRTF))
                    {
                        var textRange = new TextRange(viewModel.Document.ContentStart, viewModel.Document.ContentEnd);
                        textRange.Load(fileRTF, DataFormats.Rtf);
                    }
                    usingRTF = true;
                    SetRtfFontSize();
                    SetRtfFontFamily();

                    viewModel.IsCorrectionDataMissing = true;
                    ribbonPageGroupPlayback.Visible = false;
                    ribbonPageGroupAppearance.Visible = true;
                }
                else
                {
                    Logger.Debug("Speech Rec Correction Form set viewModel.IsCorrectionDataMissing");
                    viewModel.IsCorrectionDataMissing = false;
                    Logger.Debug("Speech Rec Correction Form set ribbonPageGroupPlayback.Visible");
                    ribbonPageGroupPlayback.Visible = true;
                    Logger.Debug("Speech Rec Correction Form set ribbonPageGroupAppearance.Visible");
                    ribbonPageGroupAppearance.Visible = true;
                }

                Logger.Debug("Speech Rec Correction Form viewModel.Normalize");
                // Runs for all three document sources before the form is shown.
                viewModel.Document.Normalize();

                Logger.Debug($"Speech Rec Correction Form barCheckShowChanges.Checked={barCheckShowChanges.Checked}");
                Logger.Debug($"Speech Rec Correction Form Settings.Default.SpellAutoCheck={Settings.Default.SpellAutoCheck}");
                // The auto-spelling state is restored only on the WPF path. The SpeechKit branch
                // returned earlier and never reads SpellAutoCheck.
                barCheckSpellingAuto.Checked = viewModel.IsSpellCheckEnabled = Settings.Default.SpellAutoCheck;

                #endregion

                Logger.Debug($"Speech Rec Correction Form ribbonControl1.ApplicationCaption={ribbonControl1.ApplicationCaption}");
                // Text is set and the form is made visible and fitted to the screen in the same
                // way as on the SpeechKit path.
                Text = ribbonControl1.ApplicationCaption;
                Logger.Debug("Speech Rec Correction Form set visible");
                Visible = true;

                Logger.Debug($"Speech Rec Width={Width} Height={Height} Screen.Width={Screen.FromControl(this).Bounds.Width} Screen.Height={Screen.FromControl(this).Bounds.Height}");

                if (Width > Screen.FromControl(this).Bounds.Width)
                    Width = Screen.FromControl(this).Bounds.Width - 10;
                if (Height > Screen.FromControl(this).Bounds.Height)
                    Height = Screen.FromControl(this).Bounds.Height - 10;

                Logger.Debug("Speech Rec Correction Form visible");
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in SpeechRecCorrectionForm.ShowSRForm", ex);
                
                _speechKitCorrectionsService.CloseVuiController(true);
            }
        }


        /// <summary>
        /// Builds a new DevExpress SpellChecker for the rich edit control. Its culture is fixed
        /// from the UI culture rather than detected from the document. The option flags are set
        /// inside BeginUpdate and EndUpdate so they apply as one batch, and EndUpdate sits in
        /// finally so the update ends even if a setter throws. Dictionaries are cleared, and then
        /// only the culture-specific ones from the dictionary service are added. If there are none,
        /// the checker has no dictionaries.
        /// </summary>
        private void SetSpellChecker()
        {
            _rtSpeechRecognition.Options.SpellChecker.AutoDetectDocumentCulture = false;
            _rtSpeechRecognition.Options.SpellChecker.IgnoreNoProof = true;
            
            spellChecker = new DevExpress.XtraSpellChecker.SpellChecker();
            spellChecker.Dictionaries.Clear();
            
            try
            {
                spellChecker.OptionsSpelling.BeginUpdate();
                spellChecker.OptionsSpelling.IgnoreUpperCaseWords = DefaultBoolean.True;
                spellChecker.OptionsSpelling.IgnoreMixedCaseWords = DefaultBoolean.True;
                spellChecker.OptionsSpelling.IgnoreWordsWithNumbers = DefaultBoolean.True;
                spellChecker.OptionsSpelling.IgnoreRepeatedWords = DefaultBoolean.False;
                spellChecker.OptionsSpelling.IgnoreEmails = DefaultBoolean.True;
                spellChecker.OptionsSpelling.IgnoreUri = DefaultBoolean.True;
            }
            finally
            {
                spellChecker.OptionsSpelling.EndUpdate();
            }
            
            _rtSpeechRecognition.SpellChecker = spellChecker;
            
            // Example: a UI culture of "fr-FR" becomes "fr", while "en-GB" stays "en-GB".
            var cultureName = GetTwoLetterCultureNameForNonEnglish(Thread.CurrentThread.CurrentUICulture.TextInfo.CultureName);
            var culture = CultureInfo.GetCultureInfo(cultureName);
            
            // The dictionary service is initialised on every call, before dictionaries are
            // requested from it.
            _dictionaryService.Initialize();

            var dictionaries = _dictionaryService.GetCultureSpecificDictionaries(cultureName);
            if (dictionaries.Any())
            {
                spellChecker.Dictionaries.AddRange(dictionaries.ToArray());
            }
            
            spellChecker.Culture = culture;
        }
        
        /// <summary>
        /// Removes the region part only when a hyphen sits at index 2 and the language is not
        /// English, compared case-insensitively. Examples: "de-DE" becomes "de". "en-US" and
        /// "EN-us" stay as they are. "de" stays "de". "fil-PH" is unchanged because its hyphen is
        /// at index 3. An empty name splits to one empty part and is returned as it is.
        /// </summary>
        private string GetTwoLetterCultureNameForNonEnglish(string cultureName)
        {
            bool isLocalOrRegionalCulture = cultureName.Length > 2 && cultureName[2] == '-';
            var cultureNameParts = cultureName.Split('-');
            var cultureNameWithoutRegionCode = cultureNameParts[0];
            
            if (isLocalOrRegionalCulture && cultureNameWithoutRegionCode.ToLower() != "en")
            {
                return cultureNameWithoutRegionCode;
            }

            return cultureName;
        }
        
        /// <summary>
        /// Subscribes the double-click handler that trims the rich edit selection.
        /// </summary>
        private void SetSpeechKitRichTextBox()
        {
            _rtSpeechRecognition.MouseDoubleClick += RtSpeechRecognition_MouseDoubleClick;
        }

        /// <summary>
        /// After a double-click, a selection with a space somewhere after its first character is
        /// shortened by one character at its end. Example: "hello " of length 6 becomes a range of
        /// length 5. An empty selection, or one whose only space is at index 0 or that has no
        /// space, is left unchanged.
        /// </summary>
        private void RtSpeechRecognition_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_rtSpeechRecognition.Document.Selection.Length == 0)
                return;

            if (_rtSpeechRecognition.Document.GetText(_rtSpeechRecognition.Document.Selection).LastIndexOf(" ", StringComparison.Ordinal) <= 0)
                return;
            
            var start = _rtSpeechRecognition.Document.Selection.Start;
            var end = _rtSpeechRecognition.Document.Selection.End;
            if (end == null) return;
            var range = _rtSpeechRecognition.Document.CreateRange(start, end.ToInt() - start.ToInt() - 1);
            _rtSpeechRecognition.Document.Selection = range;
        }

        /// <summary>
        /// Posts the update to the playbar's synchronisation context so AudioPosition is set there
        /// and not on the thread that raised the event. Example: a handler Position of 12500
        /// becomes 12.5. The settings flag is read, not the ribbon button; the button handler keeps
        /// the two in step.
        /// </summary>
        private void OnAudioPositionChanged(object sender, EventArgs args)
        {
            if (viewModel.IsCorrectionDataMissing)
                return;

            if (!Settings.Default.SpeechRecognitionCorrectionHighlighting)
                return;

            currentJob.TypistPlaybar.syncContext.Post(state =>
            {
                viewModel.AudioPosition = currentJob.audioMethodHandler.Position / 1000F;
            }, null);
        }

        /// <summary>
        /// Only undo and redo availability is mirrored; other property names are ignored.
        /// </summary>
        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(SpeechCorrectionModel.IsUndoEnabled):
                    barButtonUndo.Enabled = viewModel.IsUndoEnabled;
                    break;

                case nameof(SpeechCorrectionModel.IsRedoEnabled):
                    barButtonRedo.Enabled = viewModel.IsRedoEnabled;
                    break;
            }
        }

        /// <summary>
        /// Steps in order: clear the clipboard and warn if text is still on it, save, take the text
        /// from the active editor, copy it to the clipboard when complete, then hide. correctedText
        /// stays empty if an exception comes before it is assigned. DocumentSave's result is not
        /// checked: on failure it has already shown its own message, and the text is still
        /// returned.
        /// </summary>
        public void HideSRForm(bool isComplete, out string correctedText)
        {
            Logger.Debug($"SpeechRecCorrectionForm HideSRForm isComplete={isComplete}");
            
            correctedText = string.Empty;
            try
            {
                Clipboard.Clear();
                if (Clipboard.ContainsText() || Clipboard.ContainsData(DataFormats.Text))
                {
                    MessageBox.Show(@"The clipboard was NOT automatically cleared. Please do so manually.",
                        @"Drabetia", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }

                DocumentSave();

                if (_isSpeechKit)
                    correctedText = _rtSpeechRecognition.Document.Text;
                else
                    correctedText = viewModel.GetContents();

                if (isComplete)
                {
                    // Store the text in the clipboard
                    // (This is needed for being able to use "Paste" in the editor history.)
                    var clipboardText = new DataObject();
                    clipboardText.SetText(correctedText, System.Windows.Forms.TextDataFormat.Text);
                    // Passing false leaves the data on the clipboard only while this application
                    // runs. The finally block then warns if a completed job's text is not on the
                    // clipboard, which also covers exceptions in the try.
                    Clipboard.SetDataObject(clipboardText, false);
                }
                Hide();
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in SpeechRecCorrectionForm.HideSRForm", ex);
            }
            finally
            {
                if (isComplete && !Clipboard.ContainsData(DataFormats.Text))
                {
                    MessageBox.Show(@"The corrected text was not copied to the clipboard. Please Incomplete the job and re-open it to copy the corrected text manually.",
                    @"Drabetia", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Restores the saved playbar size, ignoring zero or negative values. It then sets the
        /// static flag, so later ShowSRForm calls in this process, on any instance, skip it.
        /// </summary>
        void FormFirstTimeInit()
        {
            try
            {
                // Matches the previous voice typist form Display methods
                if (currentJob.ClsTypistSettings.PlaybarHeight > 0)
                    Height = currentJob.ClsTypistSettings.PlaybarHeight;
                if (currentJob.ClsTypistSettings.PlaybarWidth > 0)
                    Width = currentJob.ClsTypistSettings.PlaybarWidth;

                staticClassMembers.formFirstTimeInitializeDone = true;   // Not accurate - except in the multiple jobs concurrently situation
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in SpeechRecCorrectionForm.FormFirstTimeInit", ex);
            }
        }

        /// <summary>
        /// A user close while the form is visible is always cancelled, and the form goes through
        /// DocumentIncomplete with a save prompt instead. If that returns false the form simply
        /// stays open. Any other close reason, or a user close while hidden, saves Settings.Default
        /// and stores the current size in the typist settings.
        /// </summary>
        private void SpeechRecCorrectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (e.CloseReason == CloseReason.UserClosing && Visible == true)
                {
                    e.Cancel = true;
                    if (!DocumentIncomplete(true))
                        return;
                }
                else
                {
                    Settings.Default.Save();
                    currentJob.ClsTypistSettings.PlaybarHeight = Height;
                    currentJob.ClsTypistSettings.PlaybarWidth = Width;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in SpeechRecCorrectionForm_FormClosing", ex);
            }
        }

        /// <summary>
        /// Unlike DocumentIncomplete, this neither saves nor hides the form. It only asks for
        /// confirmation when ConfirmEndJobCommands is set, and then raises SpeechRec.
        /// </summary>
        void DocumentCorrected()
        {
            if (currentJob.ClsTypistSettings.ConfirmEndJobCommands)
            {
                if (currentJob.TypistPlaybar.ShowQuestionMessage(LangStrings.SpeechRecConfirmCorrectionsComplete) != DialogResult.Yes)
                    return;
            }

            OnSpeechRec(new PlaybackEventArgs(currentJob.JobNumber, Constants.playbarEventReason.SpeechRecognitionCorrectionComplete));
        }

        /// <summary>
        /// confirmSave is true from the window close path, which prompts before saving. It is false
        /// from the ribbon button, which saves without asking and ignores the save result. Returns
        /// false, leaving the form shown, when the user declines the confirmation or cancels the
        /// save prompt.
        /// </summary>
        bool DocumentIncomplete(bool confirmSave)
        {
            if (currentJob.ClsTypistSettings.ConfirmEndJobCommands)
            {
                if (currentJob.TypistPlaybar.ShowQuestionMessage(LangStrings.ConfirmDocumentIncomplete) != DialogResult.Yes)
                    return false;
            }

            if (confirmSave)
            {
                if (!DocumentSavePrompt())
                    return false;
            }
            else
                DocumentSave();

            Hide();
            OnSpeechRec(new PlaybackEventArgs(currentJob.JobNumber, Constants.playbarEventReason.SpeechRecIncomplete));
            return true;
        }

        /// <summary>
        /// Changes are detected from the view model's HasUnsavedChanges or, for SpeechKit, the rich
        /// edit control's Modified flag. Yes returns DocumentSave's result, Cancel returns false,
        /// and No discards, closing the VUI controller with true for SpeechKit. With no changes,
        /// the VUI controller is closed with false for SpeechKit and true is returned. An exception
        /// returns false.
        /// </summary>
        private bool DocumentSavePrompt()
        {
            try
            {
                if (viewModel.HasUnsavedChanges || (_isSpeechKit && _rtSpeechRecognition.Modified))
                {
                    DialogResult dr = MessageBox.Show(LangStrings.PromptToSaveAlteredFile, @"Drabetia", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        case DialogResult.Yes:
                            return DocumentSave();

                        case DialogResult.Cancel:
                            return false;

                        case DialogResult.No:
                            if (_isSpeechKit)
                                _speechKitCorrectionsService.CloseVuiController(true);
                            return true;
                    }
                }

                if (_isSpeechKit)
                    _speechKitCorrectionsService.CloseVuiController(false);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in SpeechRecCorrectionForm.DocumentSavePrompt", ex);
            }
            return false;
        }

        /// <summary>
        /// Keeps the existing RTF as a backup while the new one is written. The file's extension is
        /// changed to ".bu" (for example "123.rtf" becomes "123.bu"), any older backup is deleted
        /// first because File.Move fails when the target exists, and the backup is deleted only
        /// after a successful save. If saving throws, the backup remains, an error box is shown and
        /// false is returned. With no RTF on disk, no backup is made.
        /// </summary>
        private bool DocumentSave()
        {
            try
            {
                string backupFile = string.Empty;
                if (File.Exists(currentJob.FilenameRTF))
                {
                    if (currentJob.haveAccess(currentJob.FilenameRTF, true, FileIOPermissionAccess.AllAccess))
                    {
                        // create a backup using a different file extension
                        backupFile = Path.ChangeExtension(currentJob.FilenameRTF, ".bu");
                        if (File.Exists(backupFile))
                        {
                            if (currentJob.haveAccess(backupFile, true, FileIOPermissionAccess.AllAccess))
                                File.Delete(backupFile);
                            else
                                throw new InvalidOperationException("No access to recognized text backup file during save operation");
                        }
                        File.Move(currentJob.FilenameRTF, backupFile);
                    }
                    else
                        throw new InvalidOperationException("No access to recognized text file during save operation");
                }

                if (currentJob.IsSpeechKit)
                {
                    _rtSpeechRecognition.SaveDocument(currentJob.FilenameRTF, DocumentFormat.Rtf);
                    _speechKitCorrectionsService.CloseVuiController(false);
                }
                else
                {
                    // XAML is written only when the document has correction data. A session that
                    // fell back to RTF therefore leaves no XAML for the next ShowSRForm to prefer
                    // over the XML.
                    viewModel.Save(currentJob.FilenameRTF);

                    if (!viewModel.IsCorrectionDataMissing)
                        viewModel.SaveXaml(currentJob.FilenameXaml);
                }

                if (backupFile.Length > 0 && File.Exists(backupFile) && currentJob.haveAccess(backupFile, true, FileIOPermissionAccess.AllAccess))
                    File.Delete(backupFile);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in SpeechRecCorrectionForm.DocumentSave", ex);
                MessageBox.Show(LangStrings.SpeechRecErrorSavingFile, "Drabetia", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        #region Ribbon Handlers

        /// <summary>
        /// Dispatch compares e.Item.Name with field names through nameof, so a renamed designer
        /// item must keep its Name equal to its field name. On SpeechKit jobs the spelling toggle
        /// switches the DevExpress checker between as-you-type and on-demand and focuses the
        /// editor, without storing SpellAutoCheck. Turning highlighting off writes -1 to
        /// AudioPosition. Exceptions are logged.
        /// </summary>
        private void ribbonControl1_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (updatingToolbar) return;
                
                switch (e.Item.Name)
                {
                    case nameof(barCheckSpellingAuto):
                    {
                        if (_isSpeechKit)
                        {
                            // Hack for Spell Check/Check Once not working
                            if (barCheckSpellingAuto.Checked)
                            {
                                spellChecker.SpellCheckMode = SpellCheckMode.AsYouType;
                                spellChecker.CheckAsYouTypeOptions.CheckControlsInParentContainer = true;
                                _rtSpeechRecognition.Select();
                            }
                            else
                            {
                                spellChecker.SpellCheckMode = SpellCheckMode.OnDemand;
                                spellChecker.CheckAsYouTypeOptions.CheckControlsInParentContainer = false;
                            }
                        }
                        else
                            Settings.Default.SpellAutoCheck = viewModel.IsSpellCheckEnabled = barCheckSpellingAuto.Checked;

                        break;
                    }
                    case nameof(barButtonUndo):
                        {
                            if (_isSpeechKit)
                                _rtSpeechRecognition.Undo();
                            else
                                viewModel.Undo();
                            break;
                        }
                    case nameof(barButtonRedo):
                        {
                            if (_isSpeechKit)
                                _rtSpeechRecognition.Redo();
                            else
                                viewModel.Redo();
                            break;
                        }

                    case nameof(barButtonIncomplete):
                        DocumentIncomplete(false);
                        break;
                    
                    case nameof(barButtonCorrectionComplete):
                        DocumentCorrected();
                        break;

                    case nameof(barButtonHighlighting):
                        Settings.Default.SpeechRecognitionCorrectionHighlighting = barButtonHighlighting.Checked;
                        if (!barButtonHighlighting.Checked)
                        {
                            viewModel.AudioPosition = -1;
                        }
                        else
                        {
                            viewModel.AudioPosition = this.audioPosition;
                        }
                        break;
                    case nameof(barMouseNavigation):
                        Settings.Default.SpeechRecognitionCorrectionSyncAudio = viewModel.IsMouseNavigationEnabled = barMouseNavigation.Checked;
                        break;
                }
            }
            catch(Exception ex)
            {
                Logger.Error("Exception in SpeechRecCorrectionForm.ribbonControl1_ItemClick", ex);
            }
        }

        /// <summary>
        /// The suggested name is the VOX file's name with the extension changed to xaml, for
        /// example "123.vox" becomes "123.xaml", in the same folder. Cancelling the dialog returns
        /// without saving.
        /// </summary>
        private void barButtonXaml_ItemClick(object sender, ItemClickEventArgs e)
        {
            var path = Path.ChangeExtension(currentJob.FilenameVOX, "xaml");

            using (var dialog = new SaveFileDialog())
            {
                dialog.OverwritePrompt = true;
                dialog.DefaultExt = "xaml";
                dialog.FileName = Path.GetFileName(path);
                dialog.InitialDirectory = Path.GetDirectoryName(path);
                dialog.Filter = @"XAML Files (*.xaml)|*.xaml|All Files (*.*)|*.*";

                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                path = dialog.FileName;
            }

            viewModel.SaveXaml(path);
        }

        /// <summary>
        /// The size is stored in settings and then applied to the active editor. On the WPF path
        /// SetRtfFontSize changes the document only when it came from RTF. A value that is not
        /// numeric makes Convert.ToInt32 throw.
        /// </summary>
        private void barEditItemFontSize_EditValueChanged(object sender, EventArgs e)
        {
            viewModel.FontSize = Convert.ToInt32(barEditItemFontSize.EditValue);
            
            Settings.Default.SpeechRecognitionCorrectionFontSize = viewModel.FontSize;

            if (_isSpeechKit)
                rtSpeechRecognition_SetFont();
            else
                SetRtfFontSize();
        }

        /// <summary>
        /// Applies the family and size to the whole range from 0 to Length in one
        /// BeginUpdateCharacters and EndUpdateCharacters batch, overriding any per-run fonts from
        /// the RTF.
        /// </summary>
        private void rtSpeechRecognition_SetFont()
        {
            var characterProperties = _rtSpeechRecognition.Document.BeginUpdateCharacters(0, _rtSpeechRecognition.Document.Length);
            characterProperties.FontName = viewModel.FontFamily;
            characterProperties.FontSize = viewModel.FontSize;
            _rtSpeechRecognition.Document.EndUpdateCharacters(characterProperties);
        }
        
        /// <summary>
        /// Sets the document default directly from viewModel.FontSize. Every run in the content
        /// also gets the size, after it passes through FontSizeConverter.
        /// </summary>
        private void SetRtfFontSize()
        {
            if (!usingRTF || viewModel.Document == null)
                return;

            viewModel.Document.FontSize = viewModel.FontSize;

            // Document is FlowDocument, but underlying blocks are Paragraphs and thus are already DependencyObjects
            // so TextRange can modify settings fine. Otherwise CharacterFormat doesn't seem to ever be set?

            var textRange = new TextRange(viewModel.Document.ContentStart, viewModel.Document.ContentEnd);
            var sizeConvert = new FontSizeConverter();
            var size = (double) sizeConvert.Convert(viewModel.FontSize, null, null, null);
            textRange.ApplyPropertyValue(TextElement.FontSizeProperty, size);
        }

        private void barFont_EditValueChanged(object sender, EventArgs e)
        {
            viewModel.FontFamily = (string)barFont.EditValue;

            Settings.Default.SpeechRecognitionCorrectionFont = viewModel.FontFamily;
            
            if (_isSpeechKit)
                rtSpeechRecognition_SetFont();
            else
                SetRtfFontFamily();
        }
        
        /// <summary>
        /// The family is applied to the document default and to every run in the content, as the
        /// size is in SetRtfFontSize.
        /// </summary>
        private void SetRtfFontFamily()
        {
            if (!usingRTF || viewModel.Document == null)
                return;

            viewModel.Document.FontFamily = new System.Windows.Media.FontFamily(viewModel.FontFamily);

            // Document is FlowDocument, but underlying blocks are Paragraphs and thus are already DependencyObjects
            // so TextRange can modify settings fine. Otherwise CharacterFormat doesn't seem to ever be set?
            var textRange = new TextRange(viewModel.Document.ContentStart, viewModel.Document.ContentEnd);
            textRange.ApplyPropertyValue(TextElement.FontFamilyProperty, new System.Windows.Media.FontFamily(viewModel.FontFamily));
        }

        /// <summary>
        /// The picker's EditValue is unboxed as a System.Drawing.Color, so a null value throws. The
        /// colour is stored as its WPF string form, which ShowSRForm reads back through
        /// ColourHelpers.ParseColor.
        /// </summary>
        private void barEditItemHighlightForeground_EditValueChanged(object sender, EventArgs e)
        {
            var color = (Color) barEditItemHighlightForeground.EditValue;
            Settings.Default.SpeechRecognitionCorrectionHighlightForeground = color.ToWpfColor().ToString();
            viewModel.HighlightForeground = color.ToSolidColorBrush();

        }

        private void barEditItemHighlightBackground_EditValueChanged(object sender, EventArgs e)
        {
            var color = (Color) barEditItemHighlightBackground.EditValue;
            Settings.Default.SpeechRecognitionCorrectionHighlightBackground = color.ToWpfColor().ToString();
            viewModel.HighlightBackground = color.ToSolidColorBrush();
        }

        #endregion

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon, its page groups and the editors. barFont, barEditItemFontSize, the
        /// two colour items, barButtonXaml and FormClosing have their own handlers, and the other
        /// items act through ribbonControl1.ItemClick. barCheckShowChanges and barButtonXaml are
        /// never visible. Neither editor is added here; ShowSRForm adds the chosen one.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeechRecCorrectionForm));
            this.ribbonControl1 = new RibbonControl();
            this.applicationMenu = new ApplicationMenu(this.components);
            this.barButtonCorrectionComplete = new BarButtonItem();
            this.barButtonIncomplete = new BarButtonItem();
            this.barCheckSpellingAuto = new BarCheckItem();
            this.barCheckShowChanges = new BarCheckItem();
            this.barButtonUndo = new BarButtonItem();
            this.barButtonRedo = new BarButtonItem();
            this.barButtonHighlighting = new BarCheckItem();
            this.barButtonXaml = new BarButtonItem();
            this.barMouseNavigation = new BarCheckItem();
            this.barFont = new BarEditItem();
            this.repositoryItemFontEdit = new RepositoryItemFontEdit();
            this.barButtonGroup1 = new BarButtonGroup();
            this.barListItemFontSize = new BarListItem();
            this.barEditItemFontSize = new BarEditItem();
            this.repositoryItemComboBoxFontSize = new RepositoryItemComboBox();
            this.barEditItemHighlightForeground = new BarEditItem();
            this.repositoryItemHighlightColorPickEdit = new RepositoryItemColorPickEdit();
            this.barEditItemHighlightBackground = new BarEditItem();
            this.repositoryItemBackgroundColorPickEdit = new RepositoryItemColorPickEdit();
            this.barButtonGroup2 = new BarButtonGroup();
            this.barButtonGroup3 = new BarButtonGroup();
            this.ribbonPage1 = new RibbonPage();
            this.ribbonPageGroupCorrection = new RibbonPageGroup();
            this.ribbonPageGroupOptions = new RibbonPageGroup();
            this.ribbonPageGroupPlayback = new RibbonPageGroup();
            this.ribbonPageGroupAppearance = new RibbonPageGroup();
            this.ribbonStatusBar1 = new RibbonStatusBar();
            this.pictureBoxSpeech = new PictureBox();
            this.elementHost = new System.Windows.Forms.Integration.ElementHost();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHighlightColorPickEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBackgroundColorPickEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpeech)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonDropDownControl = this.applicationMenu;
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new BarItem[] {
                this.ribbonControl1.ExpandCollapseItem,
                this.barButtonCorrectionComplete,
                this.barCheckSpellingAuto,
                this.barCheckShowChanges,
                this.barButtonIncomplete,
                this.barButtonUndo,
                this.barButtonRedo,
                this.barButtonHighlighting,
                this.barButtonXaml,
                this.barMouseNavigation,
                this.barFont,
                this.barButtonGroup1,
                this.barListItemFontSize,
                this.barEditItemFontSize,
                this.barEditItemHighlightForeground,
                this.barEditItemHighlightBackground,
                this.barButtonGroup2,
                this.barButtonGroup3});
            this.ribbonControl1.MaxItemId = 38;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new RibbonPage[] {
                this.ribbonPage1});
            this.ribbonControl1.RepositoryItems.AddRange(new RepositoryItem[] {
                this.repositoryItemFontEdit,
                this.repositoryItemComboBoxFontSize,
                this.repositoryItemHighlightColorPickEdit,
                this.repositoryItemBackgroundColorPickEdit});
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonCorrectionComplete);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonIncomplete);
            this.ribbonControl1.ItemClick += new ItemClickEventHandler(this.ribbonControl1_ItemClick);
            // 
            // applicationMenu
            // 
            this.applicationMenu.ItemLinks.Add(this.barButtonCorrectionComplete);
            this.applicationMenu.ItemLinks.Add(this.barButtonIncomplete);
            this.applicationMenu.Name = "applicationMenu";
            this.applicationMenu.Ribbon = this.ribbonControl1;
            // 
            // barButtonCorrectionComplete
            // 
            resources.ApplyResources(this.barButtonCorrectionComplete, "barButtonCorrectionComplete");
            this.barButtonCorrectionComplete.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonCorrectionComplete.Glyph")));
            this.barButtonCorrectionComplete.Id = 0;
            this.barButtonCorrectionComplete.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonCorrectionComplete.LargeGlyph")));
            this.barButtonCorrectionComplete.Name = "barButtonCorrectionComplete";
            // 
            // barButtonIncomplete
            // 
            resources.ApplyResources(this.barButtonIncomplete, "barButtonIncomplete");
            this.barButtonIncomplete.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonIncomplete.Glyph")));
            this.barButtonIncomplete.Id = 4;
            this.barButtonIncomplete.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonIncomplete.LargeGlyph")));
            this.barButtonIncomplete.Name = "barButtonIncomplete";
            // 
            // barCheckSpellingAuto
            // 
            resources.ApplyResources(this.barCheckSpellingAuto, "barCheckSpellingAuto");
            this.barCheckSpellingAuto.Glyph = ((System.Drawing.Image)(resources.GetObject("barCheckSpellingAuto.Glyph")));
            this.barCheckSpellingAuto.Id = 1;
            this.barCheckSpellingAuto.Name = "barCheckSpellingAuto";
            // 
            // barCheckShowChanges
            // 
            resources.ApplyResources(this.barCheckShowChanges, "barCheckShowChanges");
            this.barCheckShowChanges.Id = 2;
            this.barCheckShowChanges.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barCheckShowChanges.LargeGlyph")));
            this.barCheckShowChanges.Name = "barCheckShowChanges";
            this.barCheckShowChanges.Visibility = BarItemVisibility.Never;
            // 
            // barButtonUndo
            // 
            resources.ApplyResources(this.barButtonUndo, "barButtonUndo");
            this.barButtonUndo.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonUndo.Glyph")));
            this.barButtonUndo.Id = 5;
            this.barButtonUndo.Name = "barButtonUndo";
            // 
            // barButtonRedo
            // 
            resources.ApplyResources(this.barButtonRedo, "barButtonRedo");
            this.barButtonRedo.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonRedo.Glyph")));
            this.barButtonRedo.Id = 6;
            this.barButtonRedo.Name = "barButtonRedo";
            // 
            // barButtonHighlighting
            // 
            resources.ApplyResources(this.barButtonHighlighting, "barButtonHighlighting");
            this.barButtonHighlighting.Glyph = Properties.Resources.text_loudspeaker;
            this.barButtonHighlighting.Id = 18;
            this.barButtonHighlighting.ItemShortcut = new BarShortcut(Keys.F5);
            this.barButtonHighlighting.Name = "barButtonHighlighting";
            // 
            // barButtonXaml
            // 
            resources.ApplyResources(this.barButtonXaml, "barButtonXaml");
            this.barButtonXaml.Id = 19;
            this.barButtonXaml.Name = "barButtonXaml";
            this.barButtonXaml.Visibility = BarItemVisibility.Never;
            this.barButtonXaml.ItemClick += new ItemClickEventHandler(this.barButtonXaml_ItemClick);
            // 
            // barMouseNavigation
            // 
            resources.ApplyResources(this.barMouseNavigation, "barMouseNavigation");
            this.barMouseNavigation.Glyph = Properties.Resources.TextEditor_01_16x16;
            this.barMouseNavigation.Id = 20;
            this.barMouseNavigation.Name = "barMouseNavigation";
            // 
            // barFont
            // 
            resources.ApplyResources(this.barFont, "barFont");
            this.barFont.CaptionAlignment = HorzAlignment.Far;
            this.barFont.Edit = this.repositoryItemFontEdit;
            this.barFont.Glyph = Properties.Resources.TextEditor_02_16x16;
            this.barFont.Id = 21;
            this.barFont.Name = "barFont";
            this.barFont.EditValueChanged += new EventHandler(this.barFont_EditValueChanged);
            // 
            // repositoryItemFontEdit
            // 
            this.repositoryItemFontEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemFontEdit.Buttons"))))});
            this.repositoryItemFontEdit.Name = "repositoryItemFontEdit";
            // 
            // barButtonGroup1
            // 
            resources.ApplyResources(this.barButtonGroup1, "barButtonGroup1");
            this.barButtonGroup1.Id = 22;
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // barListItemFontSize
            // 
            resources.ApplyResources(this.barListItemFontSize, "barListItemFontSize");
            this.barListItemFontSize.Id = 23;
            this.barListItemFontSize.Name = "barListItemFontSize";
            this.barListItemFontSize.Strings.AddRange(new object[] {
                "8",
                "9",
                "10",
                "11",
                "12",
                "14",
                "16",
                "18",
                "21",
                "24",
                "28",
                "32"});
            // 
            // barEditItemFontSize
            // 
            resources.ApplyResources(this.barEditItemFontSize, "barEditItemFontSize");
            this.barEditItemFontSize.CaptionAlignment = HorzAlignment.Far;
            this.barEditItemFontSize.Edit = this.repositoryItemComboBoxFontSize;
            this.barEditItemFontSize.Id = 24;
            this.barEditItemFontSize.Name = "barEditItemFontSize";
            this.barEditItemFontSize.EditValueChanged += new EventHandler(this.barEditItemFontSize_EditValueChanged);
            // 
            // repositoryItemComboBoxFontSize
            // 
            this.repositoryItemComboBoxFontSize.AllowNullInput = DefaultBoolean.False;
            resources.ApplyResources(this.repositoryItemComboBoxFontSize, "repositoryItemComboBoxFontSize");
            this.repositoryItemComboBoxFontSize.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxFontSize.Buttons"))))});
            this.repositoryItemComboBoxFontSize.Items.AddRange(new object[] {
                resources.GetString("repositoryItemComboBoxFontSize.Items"),
                resources.GetString("repositoryItemComboBoxFontSize.Items1"),
                resources.GetString("repositoryItemComboBoxFontSize.Items2"),
                resources.GetString("repositoryItemComboBoxFontSize.Items3"),
                resources.GetString("repositoryItemComboBoxFontSize.Items4"),
                resources.GetString("repositoryItemComboBoxFontSize.Items5"),
                resources.GetString("repositoryItemComboBoxFontSize.Items6"),
                resources.GetString("repositoryItemComboBoxFontSize.Items7"),
                resources.GetString("repositoryItemComboBoxFontSize.Items8"),
                resources.GetString("repositoryItemComboBoxFontSize.Items9"),
                resources.GetString("repositoryItemComboBoxFontSize.Items10"),
                resources.GetString("repositoryItemComboBoxFontSize.Items11"),
                resources.GetString("repositoryItemComboBoxFontSize.Items12"),
                resources.GetString("repositoryItemComboBoxFontSize.Items13"),
                resources.GetString("repositoryItemComboBoxFontSize.Items14"),
                resources.GetString("repositoryItemComboBoxFontSize.Items15")});
            this.repositoryItemComboBoxFontSize.Name = "repositoryItemComboBoxFontSize";
            this.repositoryItemComboBoxFontSize.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // barEditItemHighlightForeground
            // 
            resources.ApplyResources(this.barEditItemHighlightForeground, "barEditItemHighlightForeground");
            this.barEditItemHighlightForeground.CaptionAlignment = HorzAlignment.Far;
            this.barEditItemHighlightForeground.Edit = this.repositoryItemHighlightColorPickEdit;
            this.barEditItemHighlightForeground.Id = 29;
            this.barEditItemHighlightForeground.Name = "barEditItemHighlightForeground";
            this.barEditItemHighlightForeground.EditValueChanged += new EventHandler(this.barEditItemHighlightForeground_EditValueChanged);
            // 
            // repositoryItemHighlightColorPickEdit
            // 
            resources.ApplyResources(this.repositoryItemHighlightColorPickEdit, "repositoryItemHighlightColorPickEdit");
            this.repositoryItemHighlightColorPickEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemHighlightColorPickEdit.Buttons"))))});
            this.repositoryItemHighlightColorPickEdit.Name = "repositoryItemHighlightColorPickEdit";
            // 
            // barEditItemHighlightBackground
            // 
            resources.ApplyResources(this.barEditItemHighlightBackground, "barEditItemHighlightBackground");
            this.barEditItemHighlightBackground.CaptionAlignment = HorzAlignment.Far;
            this.barEditItemHighlightBackground.Edit = this.repositoryItemBackgroundColorPickEdit;
            this.barEditItemHighlightBackground.Id = 30;
            this.barEditItemHighlightBackground.Name = "barEditItemHighlightBackground";
            this.barEditItemHighlightBackground.EditValueChanged += new EventHandler(this.barEditItemHighlightBackground_EditValueChanged);
            // 
            // repositoryItemBackgroundColorPickEdit
            // 
            resources.ApplyResources(this.repositoryItemBackgroundColorPickEdit, "repositoryItemBackgroundColorPickEdit");
            this.repositoryItemBackgroundColorPickEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemBackgroundColorPickEdit.Buttons"))))});
            this.repositoryItemBackgroundColorPickEdit.Name = "repositoryItemBackgroundColorPickEdit";
            // 
            // barButtonGroup2
            // 
            resources.ApplyResources(this.barButtonGroup2, "barButtonGroup2");
            this.barButtonGroup2.Id = 36;
            this.barButtonGroup2.Name = "barButtonGroup2";
            // 
            // barButtonGroup3
            // 
            resources.ApplyResources(this.barButtonGroup3, "barButtonGroup3");
            this.barButtonGroup3.Id = 37;
            this.barButtonGroup3.Name = "barButtonGroup3";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new RibbonPageGroup[] {
                this.ribbonPageGroupCorrection,
                this.ribbonPageGroupOptions,
                this.ribbonPageGroupPlayback,
                this.ribbonPageGroupAppearance});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // ribbonPageGroupCorrection
            // 
            this.ribbonPageGroupCorrection.ItemLinks.Add(this.barButtonCorrectionComplete);
            this.ribbonPageGroupCorrection.ItemLinks.Add(this.barButtonIncomplete);
            this.ribbonPageGroupCorrection.Name = "ribbonPageGroupCorrection";
            this.ribbonPageGroupCorrection.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupCorrection, "ribbonPageGroupCorrection");
            // 
            // ribbonPageGroupOptions
            // 
            this.ribbonPageGroupOptions.ItemLinks.Add(this.barCheckShowChanges);
            this.ribbonPageGroupOptions.ItemLinks.Add(this.barButtonRedo);
            this.ribbonPageGroupOptions.ItemLinks.Add(this.barButtonUndo);
            this.ribbonPageGroupOptions.ItemLinks.Add(this.barCheckSpellingAuto);
            this.ribbonPageGroupOptions.Name = "ribbonPageGroupOptions";
            this.ribbonPageGroupOptions.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupOptions, "ribbonPageGroupOptions");
            // 
            // ribbonPageGroupPlayback
            // 
            this.ribbonPageGroupPlayback.ItemLinks.Add(this.barButtonHighlighting);
            this.ribbonPageGroupPlayback.ItemLinks.Add(this.barMouseNavigation);
            this.ribbonPageGroupPlayback.ItemLinks.Add(this.barButtonXaml);
            this.ribbonPageGroupPlayback.Name = "ribbonPageGroupPlayback";
            this.ribbonPageGroupPlayback.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupPlayback, "ribbonPageGroupPlayback");
            // 
            // ribbonPageGroupAppearance
            // 
            this.ribbonPageGroupAppearance.ItemLinks.Add(this.barEditItemHighlightForeground);
            this.ribbonPageGroupAppearance.ItemLinks.Add(this.barEditItemHighlightBackground);
            this.ribbonPageGroupAppearance.ItemLinks.Add(this.barFont, false, "", "", true);
            this.ribbonPageGroupAppearance.ItemLinks.Add(this.barEditItemFontSize, false, "", "", true);
            this.ribbonPageGroupAppearance.Name = "ribbonPageGroupAppearance";
            this.ribbonPageGroupAppearance.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupAppearance, "ribbonPageGroupAppearance");
            // 
            // ribbonStatusBar1
            // 
            resources.ApplyResources(this.ribbonStatusBar1, "ribbonStatusBar1");
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            // 
            // pictureBoxSpeech
            // 
            this.pictureBoxSpeech.BackColor = Color.White;
            this.pictureBoxSpeech.Image = Properties.Resources.arrow_right_green_16x16;
            resources.ApplyResources(this.pictureBoxSpeech, "pictureBoxSpeech");
            this.pictureBoxSpeech.Name = "pictureBoxSpeech";
            this.pictureBoxSpeech.TabStop = false;
            // 
            // elementHost
            // 
            resources.ApplyResources(this.elementHost, "elementHost");
            this.elementHost.Name = "elementHost";
            this.elementHost.Child = null;
            // 
            // SpeechRecCorrectionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxSpeech);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "SpeechRecCorrectionForm";
            this.Ribbon = this.ribbonControl1;
            this.StatusBar = this.ribbonStatusBar1;
            this.FormClosing += new FormClosingEventHandler(this.SpeechRecCorrectionForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHighlightColorPickEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBackgroundColorPickEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpeech)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Static state shared by every instance of the form in the process.
        /// </summary>
        public class staticClassMembers
        {
            public static bool UseSpellChecker { get; set; }

            /// <summary>
            /// Set by FormFirstTimeInit, so only the first shown instance restores the saved
            /// playbar size.
            /// </summary>
            public static bool formFirstTimeInitializeDone { get; set; }
        }
    }
}
