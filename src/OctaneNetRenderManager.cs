/*
 * Holds network rendering status for display. NetRenderStatus carries raw counts and sizes, while
 * NetDaemonInfo and SocketAddress describe a daemon and its address. OctaneNetRenderManager copies
 * the GPU and slave counts from a status into notifying properties. StatusUpdate is the entry
 * point: each property setter raises PropertyChanged only when its value changes, and the panel's
 * Visibility follows the total GPU count.
 */
using System;
using OctaneUIVM;
using System.Windows.Input;
using System.Windows;

namespace OctaneUI
{
  public class NetRenderStatus
  {
    public uint NetSlaveCount { get; set; }
    public uint UpdatingNetSlaveCount { get; set; }
    public uint UpdatedNetSlaveCount { get; set; }
    public ulong PendingSize { get; set; }
    public ulong TotalSize { get; set; }
    public uint NetGpuCount { get; set; }
    public uint InUseNetGpuCount { get; set; }
    /// <summary>
    /// Resets every counter and size to zero so the same instance can be reused for a fresh status.
    /// </summary>
    public void Clear()
    {
      NetSlaveCount = 0;
      UpdatingNetSlaveCount = 0;
      UpdatedNetSlaveCount = 0;
      PendingSize = 0;
      TotalSize = 0;
      NetGpuCount = 0;
      InUseNetGpuCount = 0;
    }
  }

  public class NetDaemonInfo
  {
    public UInt32 IpAddress { get; set; }
    public String Name { get; set; }
    public NetDaemonState State { get; set; }
    public UInt32 GpuCount { get; set; }
    public UInt32 SlaveVersion { get; set; }
    public SocketAddress BoundMasterAddress { get; set; }
  }

  public class SocketAddress
  {
    public SocketAddress(UInt32 ipAddress = 0, ushort port = 0)
    {
      IpAddress = ipAddress;
      Port = port;
    }
    public UInt32 IpAddress { get; set; }
    public ushort Port { get; set; }

    /// <summary>
    /// Requires both parts to be nonzero. The default constructor gives IpAddress 0 and Port 0, so
    /// an unset address reports false, and so does one with only an IP set.
    /// </summary>
    public bool isValid()
    {
      return IpAddress != 0 && Port != 0;
    }
  }

  class OctaneNetRenderManager : NotificationObject
  {
    private SimpleCommand _configureCommand;

    /// <summary>
    /// Starts hidden until a StatusUpdate reports at least one GPU.
    /// </summary>
    private Visibility _visibility = Visibility.Hidden;

    public System.Windows.Input.ICommand ConfigureCommand
    {
      get
      {
        // Built on first access and cached, so bindings always see the same command object.
        if (_configureCommand == null)
        {
          _configureCommand = new SimpleCommand(obj =>
          {
          }
          );
        }
        return _configureCommand;
      }
    }


    private UInt32 _inUse;
    public UInt32 InUse
    {
      get
      {
        return _inUse;
      }
      set
      {
        if (_inUse != value)
        {
          _inUse = value;
          RaisePropertyChanged("InUse");
        }
      }
    }

    private UInt32 _gpuCount;
    public UInt32 GPUCount
    {
      get
      {
        return _gpuCount;
      }
      set
      {
        if (_gpuCount != value)
        {
          _gpuCount = value;
          RaisePropertyChanged("GPUCount");
        }
      }
    }

    private UInt32 _slaveCount;
    public UInt32 SlaveCount
    {
      get
      {
        return _slaveCount;
      }
      set
      {
        if (_slaveCount != value)
        {
          _slaveCount = value;
          RaisePropertyChanged("SlaveCount");
        }
      }
    }

    public Visibility Visibility
    {
      get
      {
        return _visibility;
      }
      set
      {
        if (_visibility != value)
        {
          _visibility = value;
          RaisePropertyChanged("Visibility");
        }
      }
    }

    internal void StatusUpdate(NetRenderStatus status)
    {
      InUse = status.InUseNetGpuCount;
      GPUCount = status.NetGpuCount;
      SlaveCount = status.NetSlaveCount;
      // Only the total GPU count decides visibility. For example, NetGpuCount 4 with
      // InUseNetGpuCount 0 still shows the panel, while 0 hides it even if slaves are counted.
      if (GPUCount > 0)
      {
        Visibility = Visibility.Visible;
      }
      else
      {
        Visibility = Visibility.Hidden;
      }
    }
  }
}
