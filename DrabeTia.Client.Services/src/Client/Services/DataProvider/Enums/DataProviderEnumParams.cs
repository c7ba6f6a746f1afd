/*
 * Defines the data provider's option and status codes: job upload method, transfer kind, internet
 * status and job state change.
 */
namespace Drabetia.Client.Services.DataProvider.Enums
{
    /// <summary>
    /// Every member has an explicit value, so its integer stays the same even if members are
    /// reordered or inserted.
    /// </summary>
    public enum JobUploadMethod
    {
        wsJobUploadMethodForm = 1,
        wsJobUploadMethodPut = 2
    }
    
    public enum TransferType
    {
        None=0,
        DownloadJob =1 ,
        UploadJob=2,
        DownloadData =3,
        UpdateData=4,
        UploadFile=5,
        UpdateSRStatus=6,
        DownloadFile=7
    }

    public enum WsInetStatus
    {
        None = 0,
        Connecting =1,
        Connected =2,
        ResolvingName =3,
        NameResolved =4,
        Transfering =5,
        TransferComplete =6,
        ResponseReceived = 7,
        Error = 8,
        InvalidStatus =9
    }

    public enum JobStateChange
    {
        wsStateOnHold = 1,
        wsStateOffHold =2,
        wsStateHighPriority =3,
        wsStateNormalPriority =4
    }   
}
