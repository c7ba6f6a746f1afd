/*
 * Carries an active-media change as an event argument, holding an index and a MediaSetting that
 * only the chosen constructor sets and that read-only properties expose. Unset values keep their
 * defaults of -1 and UnSupport, so a constructor that sets one value leaves the other at its
 * default.
 */
using System;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// ActiveMeidaの変更通知イベントの引数
    /// </summary>
    public class ActiveMediaChangeEventArgs : System.EventArgs
    {
        /// <summary>
        /// アクティブメディア
        /// </summary>
        int activeIndex = -1;
        /// <summary>
        /// アクティブメディア
        /// </summary>
        MediaSetting activeMedia = MediaSetting.UnSupport;


        /// <summary>
        /// コンストラクタ(アクティブメディアの変更無効イベント用)
        /// </summary>
        public ActiveMediaChangeEventArgs()
        {


        }

        /// <summary>
        /// コンストラクタ(アクティブメディアのインデックス取得用)
        /// </summary>
        /// <param name="index"></param>
        public ActiveMediaChangeEventArgs(int index)
        {
            // Media stays UnSupport in this form, so a receiver gets only the index.
            this.activeIndex = index;
        }

        /// <summary>
        /// コンストラクタ(特定アクティブメディアの変更通知イベント用)
        /// </summary>
        /// <param name="media"></param>
        public ActiveMediaChangeEventArgs(MediaSetting media)
        {
            // Index stays -1 in this form.
            this.activeMedia = media;
        }

        /// <summary>
        /// コンストラクタ(特定アクティブメディアの変更通知イベント用)
        /// </summary>
        /// <param name="media"></param>
        public ActiveMediaChangeEventArgs(MediaSetting media,int index)
        {
            // Sets both values, so neither default survives.
            this.activeIndex = index;
            this.activeMedia = media;
        }


        /// <summary>
        /// アクティブメディアのインデックスを取得
        /// </summary>
        public int activeMediaIndex
        {
            get
            {
                return this.activeIndex;
            }
        }
        /// <summary>
        /// アクティブメディアを取得
        /// </summary>
        public MediaSetting activeMediaSetting
        {
            get
            {
                return this.activeMedia;
            }
        }
    }
}
