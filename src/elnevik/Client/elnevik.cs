using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Microsoft.Extensions.Logging;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
namespace SolneZo
{
  public partial class PerformanceMonitor {
    public partial class AsyncProcessor : Thrift.Processor.ITAsyncProcessor
    {
      protected delegate Task ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken);
      public async System.Threading.Tasks.Task PostAction_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.PostAction_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.PostAction(args.ActionRecord, args.TimeStamp, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task AddAttachMent_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.AddAttachMent_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.AddAttachMent(args.FilePath, args.ForceUpload, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task AddAdditionalData_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.AddAdditionalData_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.AddAdditionalData(args.KeyName, args.Value, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task UpdateStatus_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.UpdateStatus_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.UpdateStatus(args.StatusKey, args.Value, args.Context, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task StopMonitorPro_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.StopMonitorPro_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.StopMonitorPro(args.ProductName, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task NotifyEventPro_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.NotifyEventPro_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.NotifyEventPro(args.EventName, args.TimeStamp, args.ProductName, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task PostLogPro_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.PostLogPro_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.PostLogPro(args.LogRecord, args.TimeStamp, args.ProductName, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task PostActionPro_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.PostActionPro_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.PostActionPro(args.ActionRecord, args.TimeStamp, args.ProductName, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task AddAttachMentPro_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.AddAttachMentPro_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.AddAttachMentPro(args.FilePath, args.ForceUpload, args.ProductName, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task AddAdditionalDataPro_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.AddAdditionalDataPro_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.AddAdditionalDataPro(args.KeyName, args.Value, args.ProductName, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task UpdateStatusPro_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.UpdateStatusPro_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.UpdateStatusPro(args.StatusKey, args.Value, args.Context, args.ProductName, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task APMStartMonitor_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.APMStartMonitor_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.APMStartMonitor(args.ProcessInfo, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task ApmInit_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.ApmInit_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.ApmInit(args.UserInfo, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task ApmPostLog_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.ApmPostLog_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.ApmPostLog(args.AppId, args.Modulename, args.LogType, args.Bussiness, args.Subname, args.ErrCode, args.Data, args.ExtData, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task ApmPostTcpRequestCount_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.ApmPostTcpRequestCount_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.ApmPostTcpRequestCount(args.AppId, args.Modulename, args.Data, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      public async System.Threading.Tasks.Task SetHttpProxy_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.SetHttpProxy_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          await _iAsync.SetHttpProxy(args.IProxyType, args.StrProxyIp, args.IProxyPort, args.StrUserName, args.StrPassword, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          throw;
        }
        catch (Exception ex)
        {
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }
    }

    public partial class InternalStructs {
      public InternalStructs()
      {
      }

      public class StartMonitor_args : TBase, TUnionBase
      {
        private MonitoredProcessInfo _processInfo;

        public MonitoredProcessInfo ProcessInfo
        {
          get
          {
            return _processInfo;
          }
          set
          {
            __isset.processInfo = true;
            this._processInfo = value;
          }
        }

        public Isset __isset;
        public struct Isset
        {
          public bool processInfo;
        }

        public StartMonitor_args()
        {
        }

        public PerformanceMonitor.InternalStructs.StartMonitor_args DeepCopy()
        {
          var tmp41 = new PerformanceMonitor.InternalStructs.StartMonitor_args();
          if((ProcessInfo != null) && __isset.processInfo)
          {
            tmp41.ProcessInfo = (MonitoredProcessInfo)this.ProcessInfo.DeepCopy();
          }
          tmp41.__isset.processInfo = this.__isset.processInfo;
          return tmp41;
        }

        public async Task ReadAsync(Thrift.Protocol.TProtocol iprot, System.Threading.CancellationToken cancellationToken)
        {
          iprot.IncrementRecursionDepth();
          try
          {
            Thrift.Protocol.Entities.TField field;
            await iprot.ReadStructBeginAsync(cancellationToken);
            while (true)
            {
              field = await iprot.ReadFieldBeginAsync(cancellationToken);
              if (field.Type == Thrift.Protocol.Entities.TType.Stop) { 
                break;
              }
              switch (field.ID)
              {
                case 1:
                  if (field.Type == Thrift.Protocol.Entities.TType.Struct) {
                    ProcessInfo = new MonitoredProcessInfo();
                    await ProcessInfo.ReadAsync(iprot, cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                default: 
                  await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  break;
              }

              await iprot.ReadFieldEndAsync(cancellationToken);
            }

            await iprot.ReadStructEndAsync(cancellationToken);
          }
          finally
          {
            iprot.DecrementRecursionDepth();
          }
        }

        public async Task WriteAsync(Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
        {
          oprot.IncrementRecursionDepth();
          try
          {
            var struc = new Thrift.Protocol.Entities.TStruct("StartMonitor_args");
            await oprot.WriteStructBeginAsync(struc, cancellationToken);
            var field = new Thrift.Protocol.Entities.TField();
            if (ProcessInfo != null && __isset.processInfo) {
              field.Name = "processInfo";
              field.Type = Thrift.Protocol.Entities.TType.Struct;
              field.ID = 1;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await ProcessInfo.WriteAsync(oprot, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            await oprot.WriteFieldStopAsync(cancellationToken);
            await oprot.WriteStructEndAsync(cancellationToken);
          }
          finally
          {
            oprot.DecrementRecursionDepth();
          }
        }

        public override bool Equals(object that)
        {
          var other = that as PerformanceMonitor.InternalStructs.StartMonitor_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          return ((__isset.processInfo == other.__isset.processInfo) && ((!__isset.processInfo) || (System.Object.Equals(ProcessInfo, other.ProcessInfo))));
        }

        public override int GetHashCode() {
          int hashcode = 157;
          unchecked {
            if((ProcessInfo != null) && __isset.processInfo)
            {
              hashcode = (hashcode * 397) + ProcessInfo.GetHashCode();
            }
          }
          return hashcode;
        }

        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("StartMonitor_args(");
          int tmp42 = 0;
          if ((ProcessInfo != null) && __isset.processInfo)
          {
            if(0 < tmp42++) { __sb.Append(", "); }
            __sb.Append("ProcessInfo: ");
            ProcessInfo.ToString(__sb);
          }
          __sb.Append(")");
          return __sb.ToString();
        }
      }


      public class StopMonitor_args : TBase, TUnionBase
      {
        public StopMonitor_args()
        {
        }

        public PerformanceMonitor.InternalStructs.StopMonitor_args DeepCopy()
        {
          var tmp43 = new PerformanceMonitor.InternalStructs.StopMonitor_args();
          return tmp43;
        }

        public async Task ReadAsync(Thrift.Protocol.TProtocol iprot, System.Threading.CancellationToken cancellationToken)
        {
          iprot.IncrementRecursionDepth();
          try
          {
            Thrift.Protocol.Entities.TField field;
            await iprot.ReadStructBeginAsync(cancellationToken);
            while (true)
            {
              field = await iprot.ReadFieldBeginAsync(cancellationToken);
              if (field.Type == Thrift.Protocol.Entities.TType.Stop) { 
                break;
              }
              switch (field.ID)
              {
                default: 
                  await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  break;
              }

              await iprot.ReadFieldEndAsync(cancellationToken);
            }

            await iprot.ReadStructEndAsync(cancellationToken);
          }
          finally
          {
            iprot.DecrementRecursionDepth();
          }
        }

        public async Task WriteAsync(Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
        {
          oprot.IncrementRecursionDepth();
          try
          {
            var struc = new Thrift.Protocol.Entities.TStruct("StopMonitor_args");
            await oprot.WriteStructBeginAsync(struc, cancellationToken);
            await oprot.WriteFieldStopAsync(cancellationToken);
            await oprot.WriteStructEndAsync(cancellationToken);
          }
          finally
          {
            oprot.DecrementRecursionDepth();
          }
        }

        public override bool Equals(object that)
        {
          var other = that as PerformanceMonitor.InternalStructs.StopMonitor_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          return true;
        }

        public override int GetHashCode() {
          int hashcode = 157;
          unchecked {
          }
          return hashcode;
        }

        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("StopMonitor_args(");
          __sb.Append(")");
          return __sb.ToString();
        }
      }


      public class ShowMonitor_args : TBase, TUnionBase
      {
        private bool _show;

        public bool Show
        {
          get
          {
            return _show;
          }
          set
          {
            __isset.show = true;
            this._show = value;
          }
        }

        public Isset __isset;
        public struct Isset
        {
          public bool show;
        }

        public ShowMonitor_args()
        {
        }

        public PerformanceMonitor.InternalStructs.ShowMonitor_args DeepCopy()
        {
          var tmp44 = new PerformanceMonitor.InternalStructs.ShowMonitor_args();
          if(__isset.show)
          {
            tmp44.Show = this.Show;
          }
          tmp44.__isset.show = this.__isset.show;
          return tmp44;
        }

        public async Task ReadAsync(Thrift.Protocol.TProtocol iprot, System.Threading.CancellationToken cancellationToken)
        {
          iprot.IncrementRecursionDepth();
          try
          {
            Thrift.Protocol.Entities.TField field;
            await iprot.ReadStructBeginAsync(cancellationToken);
            while (true)
            {
              field = await iprot.ReadFieldBeginAsync(cancellationToken);
              if (field.Type == Thrift.Protocol.Entities.TType.Stop) { 
                break;
              }
              switch (field.ID)
              {
                case 1:
                  if (field.Type == Thrift.Protocol.Entities.TType.Bool) {
                    Show = await iprot.ReadBoolAsync(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                default: 
                  await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  break;
              }

              await iprot.ReadFieldEndAsync(cancellationToken);
            }

            await iprot.ReadStructEndAsync(cancellationToken);
          }
          finally
          {
            iprot.DecrementRecursionDepth();
          }
        }

        public async Task WriteAsync(Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
        {
          oprot.IncrementRecursionDepth();
          try
          {
            var struc = new Thrift.Protocol.Entities.TStruct("ShowMonitor_args");
            await oprot.WriteStructBeginAsync(struc, cancellationToken);
            var field = new Thrift.Protocol.Entities.TField();
            if (__isset.show) {
              field.Name = "show";
              field.Type = Thrift.Protocol.Entities.TType.Bool;
              field.ID = 1;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteBoolAsync(Show, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            await oprot.WriteFieldStopAsync(cancellationToken);
            await oprot.WriteStructEndAsync(cancellationToken);
          }
          finally
          {
            oprot.DecrementRecursionDepth();
          }
        }

        public override bool Equals(object that)
        {
          var other = that as PerformanceMonitor.InternalStructs.ShowMonitor_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          return ((__isset.show == other.__isset.show) && ((!__isset.show) || (System.Object.Equals(Show, other.Show))));
        }

        public override int GetHashCode() {
          int hashcode = 157;
          unchecked {
            if(__isset.show)
            {
              hashcode = (hashcode * 397) + Show.GetHashCode();
            }
          }
          return hashcode;
        }

        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("ShowMonitor_args(");
          int tmp45 = 0;
          if(__isset.show)
          {
            if(0 < tmp45++) { __sb.Append(", "); }
            __sb.Append("Show: ");
            Show.ToString(__sb);
          }
          __sb.Append(")");
          return __sb.ToString();
        }
      }


      public partial class NotifyEvent_args : TBase, TUnionBase
      {
        private string _eventName;
        private int _timeStamp;

        public string EventName
        {
          get
          {
            return _eventName;
          }
          set
          {
            __isset.eventName = true;
            this._eventName = value;
          }
        }

        public int TimeStamp
        {
          get
          {
            return _timeStamp;
          }
          set
          {
            __isset.timeStamp = true;
            this._timeStamp = value;
          }
        }

        public Isset __isset;
        public struct Isset
        {
          public bool eventName;
          public bool timeStamp;
        }

        public NotifyEvent_args()
        {
        }

        public PerformanceMonitor.InternalStructs.NotifyEvent_args DeepCopy()
        {
          var tmp46 = new PerformanceMonitor.InternalStructs.NotifyEvent_args();
          if((EventName != null) && __isset.eventName)
          {
            tmp46.EventName = this.EventName;
          }
          tmp46.__isset.eventName = this.__isset.eventName;
          if(__isset.timeStamp)
          {
            tmp46.TimeStamp = this.TimeStamp;
          }
          tmp46.__isset.timeStamp = this.__isset.timeStamp;
          return tmp46;
        }
      }

    }
  }
}
