/*
 * Maps a wave format's sample rate and bit rate to a Speex band mode and a quality level from 0 to
 * 10. It also fills the inherited wave format fields for the combinations it supports. The
 * WaveFormat constructor works in three steps: it resolves the band from the sample rate,
 * multiplies average bytes per second by 8 to get bits per second, and looks that rate up in the
 * band's table. It then passes both results to the main constructor. Each lookup accepts only the
 * exact rates listed and throws for any other value, so a near match still fails.
 */
using System;
using System.Runtime.InteropServices;

namespace Core.Audio.Formats
{
    /// <summary>
    /// When marshalled, fields keep declaration order with 2-byte packing.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class SpeexFormat : WaveFormat
    {
        /// <summary>
        /// Both constructors end in the one that assigns this field, so the -1 initial value is
        /// always replaced.
        /// </summary>
        private readonly short _speexQuality = -1;

        public short SpeexQuality
        {
            get { return _speexQuality; }
        }

        private readonly BandMode _bandMode;

        public BandMode BandMode
        {
            get { return _bandMode; }
        }

        /// <summary>
        /// Example: 16000 Hz and 2575 bytes per second give 2575 * 8 = 20600 bits per second, which
        /// the wide-band table maps to quality 6; the main constructor then fills the quality 6
        /// fields. A sample rate other than 8000, 16000 or 32000 throws before any field is set.
        /// </summary>
        public SpeexFormat(WaveFormat format) : 
            this(
                (short)ResolveSpeexQuality(format.AverageBytesPerSecond * 8, ResolveBandMode(format.SampleRate)),
                ResolveBandMode(format.SampleRate))
        {
   
        }

        /// <summary>
        /// Stores the quality and band, then sets block alignment, channels, rate, bit depth,
        /// average bytes per second and the Extensible tag only for wide band at quality 6, 8 or
        /// 10. The other wide qualities from 1 to 9 and ultra-wide throw NotImplementedException,
        /// and wide qualities outside 1 to 10 leave the inherited fields unset.
        /// </summary>
        public SpeexFormat(short speexQuality, BandMode bandMode)
        {
            this._speexQuality = speexQuality;
            this._bandMode = bandMode;

            switch (bandMode)
            {
                case BandMode.Wide:
                    //Wide Band mode Sample Rate 16000
                    //Mono Channels
                    //16 bits per sample

                    switch (speexQuality)
                    {
                        case 1:
                            throw new NotImplementedException();

                        case 2:
                            throw new NotImplementedException();

                        case 3:
                            throw new NotImplementedException();

                        case 4:
                            throw new NotImplementedException();

                        case 5:
                            throw new NotImplementedException();

                        // In each filled case blockAlign is averageBytesPerSecond divided by 25,
                        // so one block holds 40 ms: 2575 / 25 = 103 here, 3475 / 25 = 139 for
                        // quality 8 and 5275 / 25 = 211 for quality 10. The byte rate is the
                        // table's bit rate divided by 8, as in 20600 / 8 = 2575.
                        case 6:
                            blockAlign = 103;
                            channels = 1;
                            sampleRate = 16000;
                            averageBytesPerSecond = 2575;
                            bitsPerSample = 16;
                            waveFormatTag = WaveFormatEncoding.Extensible;
                            break;

                        case 7:
                            throw new NotImplementedException();

                        case 8:
                            blockAlign = 139;
                            averageBytesPerSecond = 3475;
                            channels = 1;
                            sampleRate = 16000;
                            bitsPerSample = 16;
                            waveFormatTag = WaveFormatEncoding.Extensible;
                            break;

                        case 9:
                            throw new NotImplementedException();

                        case 10:
                            blockAlign = 211;
                            averageBytesPerSecond = 5275;
                            channels = 1;
                            sampleRate = 16000;
                            bitsPerSample = 16;
                            waveFormatTag = WaveFormatEncoding.Extensible;  
                            break;

                        default:
                            break;


                    }
                    break;

                case BandMode.UltraWide:
                    //Ultra Wide Band mode Sample Rate 32000
                    //Mono Channels
                    //16 bits per sample
                    throw new NotImplementedException();

                // Any band value other than Wide and UltraWide lands here; a zero value throws and
                // other values leave the fields unset.
                default:
                    if (bandMode == 0)
                    {
                        throw new NotImplementedException();
                    }

                    break;
            }
        }



        /// <summary>
        /// Only the three exact rates are accepted; for example 44100 throws.
        /// </summary>
        public static BandMode ResolveBandMode(int sampleRate)
        {
            //Narrow Band Mode	8000	
            //Wide Band Mode	16000	
            //Ultra Wide Band Mode	32000
            switch (sampleRate)
            {
                case 8000:
                    return BandMode.Narrow;

                case 16000:
                    return BandMode.Wide;

                case 32000:
                    return BandMode.UltraWide;

                default:
                    throw new Exception(string.Format("unable to resolve Speex band mode from sample rate {0}", sampleRate));
            }
        }

        /// <summary>
        /// Dispatches to the per-band table, and each table is keyed on exact bits per second, so
        /// the same rate can mean different qualities by band. For example, 5750 is quality 1 in
        /// wide band but 0 in ultra-wide band, and 3950 is quality 1 in narrow band but 0 in wide
        /// band.
        /// </summary>
        public static int ResolveSpeexQuality(int bitsPerSecond, BandMode bandMode)
        {
            switch (bandMode)
            {
                case BandMode.Narrow:
                    return ResolveSpeexNarrowBandQuality(bitsPerSecond);

                case BandMode.Wide:
                    return ResolveSpeexWideBandQuality(bitsPerSecond);

                case BandMode.UltraWide:
                    return ResolveSpeexUltraWideBandQuality(bitsPerSecond);

                default:
                    throw new Exception(string.Format("Unable to resolve quality from Band mode value {0}", bitsPerSecond));
            }
        }

        /// <summary>
        /// The table has no entries for qualities 3, 5 and 7, so only the eight listed rates
        /// resolve; 8000 bits per second gives quality 4 and any other rate throws.
        /// </summary>
        public static int ResolveSpeexNarrowBandQuality(int bitsPerSecond)
        {
            //Narrow Band Mode
            //Band - 8000

            switch (bitsPerSecond)
            {
                case 24600:
                    return 10;

                case 18200:
                    return 9;

                case 15000:
                    return 8;


                case 11000:
                    return 6;

                case 8000:
                    return 4;

                case 5950:
                    return 2;

                case 3950:
                    return 1;

                case 2150:
                    return 0;

                default:
                    throw new Exception(string.Format("Unable to resolve Speex Narrow Band quality from bits per second value {0}", bitsPerSecond));
            }
        }

        /// <summary>
        /// Each case returns the quality whose output bit rate in the table above equals the input
        /// exactly; 12800 gives 4, while 12000 throws.
        /// </summary>
        public static int ResolveSpeexWideBandQuality(int bitsPerSecond)
        {
            //Band	Quality	Output Bitrate
            //0	3950
            //1	5750
            //2	7750
            //3	9800
            //4	12800
            //5	16800
            //6	20600
            //7	23800
            //8	27800
            //9	34200
            //10	42200

            //Speex Encoding Quality Levels1  (CBR)

            switch (bitsPerSecond)
            {
                case 42200:
                    return 10;

                case 34200:
                    return 9;

                case 27800:
                    return 8;

                case 23800:
                    return 7;

                case 20600:
                    return 6;

                case 16800:
                    return 5;

                case 12800:
                    return 4;

                case 9800:
                    return 3;

                case 7750:
                    return 2;

                case 5750:
                    return 1;

                case 3950:
                    return 0;

                default:
                    throw new Exception(string.Format("Unable to resolve Speex Wide Band quality from bits per second value {0}", bitsPerSecond));
            }
        }

        /// <summary>
        /// Same exact-match lookup as the wide-band table but with the ultra-wide rates; 44000
        /// gives 10 and anything between two listed rates throws.
        /// </summary>
        public static int ResolveSpeexUltraWideBandQuality(int bitsPerSecond)
        {
            //Band	Quality	Output Bitrate
            //0	5750
            //1	7550
            //2	9550
            //3	11600
            //4	14600
            //5	18600
            //6	22400
            //7	25600
            //8	29600
            //9	36000
            //10	44000
            //Speex Encoding Quality Levels2
            switch (bitsPerSecond)
            {
                case 44000:
                    return 10;

                case 36000:
                    return 9;

                case 29600:
                    return 8;

                case 25600:
                    return 7;

                case 22400:
                    return 6;

                case 18600:
                    return 5;

                case 14600:
                    return 4;

                case 11600:
                    return 3;

                case 9550:
                    return 2;

                case 7550:
                    return 1;

                case 5750:
                    return 0;

                default:
                    throw new Exception(string.Format("Unable to resolve Speex Ultra Wide Band quality from bits per second value {0}", bitsPerSecond));
            }
        }

        /// <summary>
        /// Band values outside the three named modes give an empty string rather than throwing.
        /// </summary>
        public override string ToString()
        {
            switch (_bandMode)
            {
                case BandMode.Narrow:
                    return string.Format("Narrow band Speex Quality {0}", this._speexQuality);

                case BandMode.Wide:
                    return string.Format("Wide band Speex Quality {0}", this._speexQuality);

                case BandMode.UltraWide:
                    return string.Format("Ultra Wide band Speex Quality {0}", this._speexQuality);

                default:
                    return string.Empty;               
            }
        }
    }
}
