/*
 * Declares data provider callbacks: one delivers a record set, marshalled as a COM IDispatch
 * object, with its RecordsetType; the other reports progress, status and error codes.
 */
using System.Runtime.InteropServices;
using Drabetia.Dictation.Data.Requests;

namespace Drabetia.Client.Services.DataProvider.Delegates
{
    public delegate void DataArrivedHandler(int context, [MarshalAs(UnmanagedType.IDispatch)] object recordSet ,
                                            RecordsetType recordsetType);

    public delegate void ProgressHandler(int context, int progressType, int serverStatus, int wsError, int dllError, string extraData);
}
