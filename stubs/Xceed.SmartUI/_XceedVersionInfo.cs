/*
 * Holds only compile-time constants giving version and naming strings; no code here runs or keeps
 * state.
 */
using System;

internal class _XceedVersionInfo
{
  public const string BaseVersion = "3.5";
  public const string Version = "3.5.8465.14130";
  public const string DesignFullName = "Xceed.SmartUI.Design, Version=3.5.8465.14130, Culture=neutral, PublicKeyToken=ba83ff368b7563c6";
  public const string FullVersion = "3.5.8465.14130, Culture=neutral, PublicKeyToken=ba83ff368b7563c6";
  public const int ResourceFileRevisionNumber = 0;
}
internal static class _XceedVersionInfoCommon
{
  public const string Day = "8465";
  public const string BuildOfDay = "1413";
  public const string Build = ".8465.14130";
  public const string PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B" +
                                  "521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD9" +
                                  "79E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C" +
                                  "73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0" +
                                  "F7205DFD03D43B109583C2";
}
