/*
 * Reports a failed connection and carries the IComputer it concerns, so handlers can read which
 * one through Computer.
 */
using System;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
  /// <summary>
  /// Summary description for ConnectionFailedException.
  /// </summary>
  public class ConnectionFailedException : Exception
  {
    private IComputer _computer;

    public ConnectionFailedException(IComputer computer)
    {
      _computer = computer;
    }

    /// <summary>
    /// Same, with a message passed to the base Exception.
    /// </summary>
    public ConnectionFailedException(IComputer computer, string error):base(error)
    {
      _computer = computer;
    }

    public IComputer Computer
    {
      get{return _computer;}
    }
  }
}
