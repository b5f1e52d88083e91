/*
 * Declares shared types: live-content category codes, callbacks for log text and for new-image
 * notices carrying an opaque pointer, and network definitions.
 */
namespace OctaneUI
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Interop;


  internal enum OctaneLiveCategory
  {
    OLCAT_UNDEFINED = 0,
    OLCAT_ROOT = 1,
    OLCAT_MATERIALS = 2,
    OLCAT_TEXTURES = 3,
    OLCAT_EMISSIONS = 4
  };

  internal delegate void LogCallback(string message);
  internal delegate void NewImageAvailableCallback(IntPtr userData);

  #region Net Definitions/Enums

  internal enum NetTransportMode
  {
    NET_MODE_TCP
  };

  internal struct NetInterfaceInfo
  {
    uint mIpV4Address;
    uint mIpV4Mask;
  };

  /// <summary>
  /// Values are implicit, so DAEMON_BOUND_OTHER is 0 and each later member is one higher; inserting
  /// a member renumbers those after it.
  /// </summary>
  public enum NetDaemonState
  {
    DAEMON_BOUND_OTHER,
    DAEMON_BOUND_ME,
    DAEMON_UNBOUND,
    DAEMON_UNKNOWN,
    DAEMON_INVALID_SLAVE,
    DAEMON_SLAVE_CRASH,
    DAEMON_DUPLICATE
  }
  #endregion
}
