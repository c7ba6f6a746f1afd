namespace Drabetia.Dictation.Data.Requests
{
  /// <summary>
  /// Data Format
  /// </summary>
  public enum DataFormat : int
  {
    /// <summary>
    /// None
    /// </summary>
    None = 0,

    /// <summary>
    /// XML
    /// </summary>
    wsDataFormatXML = 1,

    /// <summary>
    /// ADO
    /// </summary>
    wsDataFormatADO = 2
  }
}
