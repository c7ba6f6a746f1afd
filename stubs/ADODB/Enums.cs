// Stand-in for the ADO (ActiveX Data Objects) COM library: the enumerations the client's code
// names, with the members it uses and ADO's values for them.
namespace ADODB
{
    public enum CursorTypeEnum
    {
        adOpenUnspecified = -1
    }

    public enum LockTypeEnum
    {
        adLockUnspecified = -1
    }

    /// <summary>Where the cursor lives; this stand-in's recordsets always live in memory.</summary>
    public enum CursorLocationEnum
    {
    }

    public enum PersistFormatEnum
    {
        adPersistADTG = 0,
        adPersistXML = 1
    }

    public enum ConnectModeEnum
    {
        adModeReadWrite = 3
    }

    public enum ObjectStateEnum
    {
        adStateClosed = 0,
        adStateOpen = 1
    }

    public enum FilterGroupEnum
    {
        adFilterNone = 0
    }

    public enum SchemaEnum
    {
    }

    public enum IsolationLevelEnum
    {
    }

    /// <summary>The field types a recordset read from XML can hold.</summary>
    public enum DataTypeEnum
    {
        adSmallInt = 2,
        adInteger = 3,
        adSingle = 4,
        adDouble = 5,
        adCurrency = 6,
        adDate = 7,
        adBoolean = 11,
        adUnsignedTinyInt = 17,
        adBigInt = 20,
        adGUID = 72,
        adNumeric = 131,
        adDBTimeStamp = 135,
        adVarChar = 200,
        adLongVarChar = 201,
        adVarWChar = 202,
        adLongVarWChar = 203,
        adVarBinary = 204
    }
}
