namespace QuariTo.AlbeNix.Archiver.XML
{
  /// <summary>
  /// Values of DataStorageScript.replace: No keeps an object that already exists in the database.
  /// </summary>
  internal static class XmlPolicyEnum
  {
    public const int No = 0;
  }
}
