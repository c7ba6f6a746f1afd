/*
 * Lists the hotkey choices: None, then Alt plus each letter A to Z, then Ctrl plus each letter A
 * to Z.
 */
namespace Drabetia.Dictation.Data.Configuration
{
    public enum HotKey
    {
        /// <summary>
        /// Values are implicit: None is 0, AltA to AltZ run from 1 to 26, and CtrlA to CtrlZ from
        /// 27 to 52. Inserting or moving a member shifts every later value.
        /// </summary>
        None,
        AltA, // 1
        AltB, // 2
        AltC, // 3
        AltD, // 4
        AltE, // 5
        AltF, // 6
        AltG, // 7
        AltH, // 8
        AltI, // 9
        AltJ, // 10
        AltK, // 11
        AltL, // 12
        AltM, // 13
        AltN, // 14
        AltO, // 15
        AltP, // 16
        AltQ, // 17
        AltR, // 18
        AltS, // 19
        AltT, // 20
        AltU, // 21
        AltV, // 22
        AltW, // 23
        AltX, // 24
        AltY, // 25
        AltZ, // 26
        CtrlA, // 27
        CtrlB, // 28
        CtrlC, // 29
        CtrlD, // 30
        CtrlE, // 31
        CtrlF, // 32
        CtrlG, // 33
        CtrlH, // 34
        CtrlI, // 35
        CtrlJ, // 36
        CtrlK, // 37
        CtrlL, // 38
        CtrlM, // 39
        CtrlN, // 40
        CtrlO, // 41
        CtrlP, // 42
        CtrlQ, // 43
        CtrlR, // 44
        CtrlS, // 45
        CtrlT, // 46
        CtrlU, // 47
        CtrlV, // 48
        CtrlW, // 49
        CtrlX, // 50
        CtrlY, // 51
        CtrlZ // 52
    }
}
