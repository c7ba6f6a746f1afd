using System;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// 著作者ID変更イベントの引数
    /// </summary>
    public class AuthorIDChangeEventArgs : System.EventArgs
    {
        /// <summary>
        /// 著作者ID
        /// </summary>
        string changeAuthorID;

        /// <summary>
        /// コンストラクタ著作者ID
        /// </summary>
        /// <param name="authorID"></param>
        public AuthorIDChangeEventArgs(string authorID)
        {
            // Stored as given; null or empty is not rejected, so handlers must allow for both.
            this.changeAuthorID = authorID;
        }

        /// <summary>
        /// 著作者IDを取得する
        /// </summary>
        public string authorID
        {
            get
            {
                return changeAuthorID;
            }
        }
    }
}
