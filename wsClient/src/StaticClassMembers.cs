/*
 * Holds application-wide static state for the client: the last grid hit information, the last user
 * activity time and two flags.
 */
using System;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
namespace DrabeTia.Client
{
    public class StaticClassMembers
    {
        public static GridHitInfo hitInfo { get; set; }
        public static DateTime lastUserActivity { get; set; }
        public static bool formFirstTimeInitializeDone { get; set; }
        public static bool propertiesWereVisibleLastTime { get; set; }
    }
}
