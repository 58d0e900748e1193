/*
 * Decodes incoming Thrift calls for a monitoring service and passes them to an asynchronous
 * handler, and defines the argument structures those calls carry. Each *_ProcessAsync method
 * creates the matching *_args object from InternalStructs, has it read its fields from the input
 * protocol, consumes the message end, and then forwards the decoded properties to _iAsync. None of
 * these methods writes to oprot, so this side sends no response, and any handler failure other
 * than a transport error is logged and dropped. Every args class works the same way: a property
 * setter raises a flag in its Isset struct, and serialization, copying, equality, hashing and
 * ToString only consider fields whose flag is raised.
 */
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
      /// <summary>
      /// Each *_ProcessAsync method below has exactly this shape: sequence id, input protocol,
      /// output protocol and cancellation token. That lets any of them be stored and invoked
      /// through a value of this delegate type.
      /// </summary>
      protected delegate Task ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken);
      /// <summary>
      /// Decodes a PostAction call and hands ActionRecord and TimeStamp to the handler. Neither
      /// seqid nor oprot is touched. A field the sender left out reaches the handler as its
      /// default, which is null for ActionRecord and 0 for TimeStamp, because the Isset flags are
      /// not forwarded.
      /// </summary>
      public async System.Threading.Tasks.Task PostAction_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        // A new args object is created for every call, so its flags start false and are raised
        // only for fields that are actually read from this message.
        var args = new PerformanceMonitor.InternalStructs.PostAction_args();
        // Decoding runs before the try block, so a malformed or truncated payload throws out of
        // this method instead of reaching the logging branch below.
        await args.ReadAsync(iprot, cancellationToken);
        // This pairs with the ReadMessageBegin done before dispatch. It runs before the handler,
        // so the whole request has been consumed from iprot even when the handler later fails.
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          // The handler's task is awaited, so this method completes only after the handler does.
          // Its arguments come straight from the properties that ReadAsync filled.
          await _iAsync.PostAction(args.ActionRecord, args.TimeStamp, cancellationToken);
        }
        catch (Thrift.Transport.TTransportException)
        {
          // Transport failures are rethrown unchanged so that the caller of this method sees a
          // broken connection instead of a logged message.
          throw;
        }
        catch (Exception ex)
        {
          // Any other exception is swallowed after being reported. Cancellation raised by the
          // handler also derives from Exception and ends up here. Example: for an exception
          // message "disk full" on this exact class, msg reads "Error occurred in
          // SolneZo.PerformanceMonitor+AsyncProcessor: disk full", because FullName joins nested
          // type names with a plus sign.
          var msg = "Error occurred in " + GetType().FullName + ": " + ex.Message;
          // ex fills the {Exception} placeholder and msg fills {Message}. When _logger is null,
          // only the short message goes to standard error, without the exception's stack trace.
          if(_logger != null) _logger.LogError("{Exception}, {Message}", ex, msg);
          else Console.Error.WriteLine(msg);
        }
      }

      /// <summary>
      /// Uses the same decode, dispatch and log-and-drop sequence as PostAction_ProcessAsync, for a
      /// FilePath and ForceUpload pair. A missing ForceUpload arrives as false, and the handler
      /// cannot tell it apart from an explicit false.
      /// </summary>
      public async System.Threading.Tasks.Task AddAttachMent_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.AddAttachMent_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          // FilePath is passed through exactly as read. It is null if the sender omitted it or
          // sent field 1 with a non-string type, because ReadAsync skips mismatched fields.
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

      /// <summary>
      /// Forwards a key and value pair, both strings. Either one may be null for the same reasons
      /// as any other string field. No check here prevents an empty or null key from reaching the
      /// handler.
      /// </summary>
      public async System.Threading.Tasks.Task AddAdditionalData_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.AddAdditionalData_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          // The order is KeyName then Value, which matches wire field IDs 1 and 2 in
          // AddAdditionalData_args.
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

      /// <summary>
      /// Forwards three strings taken from UpdateStatus_args field IDs 1, 2 and 3. The handler
      /// receives them in ID order.
      /// </summary>
      public async System.Threading.Tasks.Task UpdateStatus_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.UpdateStatus_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          // A failure in UpdateStatus is reported through the catch below. The three string values
          // themselves never appear in the log text, only the exception message does.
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

      /// <summary>
      /// Decodes the single ProductName field and forwards it. A message with no fields produces a
      /// handler call with a null ProductName instead of an error.
      /// </summary>
      public async System.Threading.Tasks.Task StopMonitorPro_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.StopMonitorPro_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          // ProductName is the only argument besides the token, so an unknown extra field sent by
          // a newer peer is skipped while reading and never reaches this call.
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

      /// <summary>
      /// The product-scoped variant of the event notification. It forwards EventName, TimeStamp and
      /// ProductName, which are NotifyEventPro_args field IDs 1, 2 and 3.
      /// </summary>
      public async System.Threading.Tasks.Task NotifyEventPro_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.NotifyEventPro_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          // TimeStamp is a 32-bit int read with ReadI32Async. Whatever the sender encoded within
          // that range is passed on with no unit or range check.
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

      /// <summary>
      /// Forwards a log line, its 32-bit timestamp and a product name from PostLogPro_args. Because
      /// the result is not reported back, a handler that rejects the log leaves only a log entry on
      /// this side.
      /// </summary>
      public async System.Threading.Tasks.Task PostLogPro_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.PostLogPro_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          // The argument order here, LogRecord, TimeStamp, ProductName, follows field IDs 1 to 3
          // of PostLogPro_args.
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

      /// <summary>
      /// Forwards ActionRecord, TimeStamp and ProductName from PostActionPro_args to the handler,
      /// using the same read, end-message, call and catch sequence as the other methods.
      /// </summary>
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

      /// <summary>
      /// Forwards a file path, a force flag and a product name. As with AddAttachMent, an absent
      /// flag and a false flag look the same to the handler.
      /// </summary>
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

      /// <summary>
      /// Product-scoped form of AddAdditionalData. It adds ProductName as the last handler argument
      /// after KeyName and Value.
      /// </summary>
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

      /// <summary>
      /// Passes four values to UpdateStatusPro: StatusKey, Value, Context and ProductName. This is
      /// one more than UpdateStatus, and the shared arguments keep the same order.
      /// </summary>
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

      /// <summary>
      /// Forwards one structured ProcessInfo value taken from APMStartMonitor_args. Exceptions
      /// thrown while reading its nested fields propagate out before the try block.
      /// </summary>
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

      /// <summary>
      /// Passes the decoded UserInfo to ApmInit. Like the other calls, it returns nothing to the
      /// sender, so a failed init is only visible in this process's log or standard error.
      /// </summary>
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

      /// <summary>
      /// Forwards eight values in one call, ahead of the cancellation token.
      /// </summary>
      public async System.Threading.Tasks.Task ApmPostLog_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.ApmPostLog_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          // Arguments are listed in the handler's parameter order: AppId, Modulename, LogType,
          // Bussiness, Subname, ErrCode, Data, ExtData. Reordering them here would silently swap
          // values of the same type.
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

      /// <summary>
      /// Forwards an application id, a module name and a data value to ApmPostTcpRequestCount. It
      /// uses the same error policy as the rest.
      /// </summary>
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

      /// <summary>
      /// Forwards the five proxy settings to SetHttpProxy in the order type, address, port, user
      /// name, password.
      /// </summary>
      public async System.Threading.Tasks.Task SetHttpProxy_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
      {
        var args = new PerformanceMonitor.InternalStructs.SetHttpProxy_args();
        await args.ReadAsync(iprot, cancellationToken);
        await iprot.ReadMessageEndAsync(cancellationToken);
        try
        {
          // If this call fails, the logged message contains only the exception text, not these
          // arguments, so the password value is not written by this method.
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
      /// <summary>
      /// The argument types are nested classes, which need no InternalStructs instance. This
      /// constructor has nothing to set up.
      /// </summary>
      public InternalStructs()
      {
      }

      /// <summary>
      /// Carries one nested MonitoredProcessInfo as field 1. Unlike the string and integer args
      /// types, its copy, read and write steps call the nested type's own DeepCopy, ReadAsync and
      /// WriteAsync.
      /// </summary>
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
            // Assigning any value, null included, raises the flag. Nothing in this class lowers it
            // again, so once set a field stays set.
            __isset.processInfo = true;
            this._processInfo = value;
          }
        }

        /// <summary>
        /// The flags are a public mutable field. Changing one directly alters what WriteAsync emits
        /// and what Equals compares, without touching the stored value.
        /// </summary>
        public Isset __isset;
        public struct Isset
        {
          public bool processInfo;
        }

        public StartMonitor_args()
        {
        }

        /// <summary>
        /// Returns a new instance whose ProcessInfo comes from MonitoredProcessInfo.DeepCopy, so
        /// the copy does not share that object by reference with the source.
        /// </summary>
        public PerformanceMonitor.InternalStructs.StartMonitor_args DeepCopy()
        {
          var tmp41 = new PerformanceMonitor.InternalStructs.StartMonitor_args();
          if((ProcessInfo != null) && __isset.processInfo)
          {
            tmp41.ProcessInfo = (MonitoredProcessInfo)this.ProcessInfo.DeepCopy();
          }
          // The flag is copied after the guarded assignment, even when the value was null. A
          // source marked set but holding null yields a copy in the same state.
          tmp41.__isset.processInfo = this.__isset.processInfo;
          return tmp41;
        }

        /// <summary>
        /// Reads fields until the Stop marker, selecting them by numeric ID, not by name. ID 1 is
        /// accepted only with wire type Struct. Any other type for ID 1, and every unknown ID, is
        /// skipped whole, so decoding continues past fields this type does not know.
        /// </summary>
        public async Task ReadAsync(Thrift.Protocol.TProtocol iprot, System.Threading.CancellationToken cancellationToken)
        {
          // The depth is raised before any nested read so the protocol can bound how deeply
          // structures nest. The finally block lowers it again even when a read throws.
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
                    // A fresh object is created for each occurrence, so if field 1 appears twice
                    // the later value replaces the earlier one.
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

        /// <summary>
        /// Writes field 1 only when it is flagged and non-null, then always writes the Stop marker.
        /// An empty instance serializes to just the struct frame and Stop.
        /// </summary>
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

        /// <summary>
        /// Instances match when their flags agree and each set field compares equal under
        /// Object.Equals. An unset field counts as equal whatever it stores. Because the cast uses
        /// as, a subclass instance can compare equal to a base one.
        /// </summary>
        public override bool Equals(object that)
        {
          var other = that as PerformanceMonitor.InternalStructs.StartMonitor_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          return ((__isset.processInfo == other.__isset.processInfo) && ((!__isset.processInfo) || (System.Object.Equals(ProcessInfo, other.ProcessInfo))));
        }

        /// <summary>
        /// Starts at 157 and folds in the present field as hash*397 plus the field's hash inside
        /// unchecked, so overflow wraps instead of throwing. With nothing set the result is 157,
        /// which matches Equals treating two empty instances as equal.
        /// </summary>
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

        /// <summary>
        /// Lists only present fields. The counter starts at 0, so the first appended field writes
        /// no separator and any later one would be prefixed with ", ".
        /// </summary>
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


      /// <summary>
      /// Has no fields at all. Reading discards whatever the sender included, and writing emits
      /// only the struct frame and Stop.
      /// </summary>
      public class StopMonitor_args : TBase, TUnionBase
      {
        public StopMonitor_args()
        {
        }

        /// <summary>
        /// There is no state to duplicate, so a new empty instance is the whole copy.
        /// </summary>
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
              // Every ID falls to the default branch, so this loop only consumes and skips each
              // field until Stop.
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

        /// <summary>
        /// Any two instances of this exact type or a subtype are equal, and GetHashCode returns 157
        /// for all of them, which keeps the two consistent.
        /// </summary>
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

        /// <summary>
        /// The result is always "StopMonitor_args()".
        /// </summary>
        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("StopMonitor_args(");
          __sb.Append(")");
          return __sb.ToString();
        }
      }


      /// <summary>
      /// Carries a single optional boolean, Show, as field 1.
      /// </summary>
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
            // Assigning false still marks the field as set, which is how an explicit false is told
            // apart from an absent value.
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
          // A bool cannot be null, so only the flag decides whether Show is copied.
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
                  // Only the Bool wire type is accepted. A sender that encodes this flag as an
                  // integer has it skipped, leaving Show unset and false.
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
            // A set Show is written even when false, and an unset one is omitted, so explicit
            // false and absent stay distinct on the wire.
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

        /// <summary>
        /// Example: with Show set to true, Boolean.GetHashCode yields 1 and the result is 157*397 +
        /// 1 = 62330. Set to false it is 62329, and unset it stays 157.
        /// </summary>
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

        /// <summary>
        /// Produces "ShowMonitor_args()" when unset, or a single "Show: " entry with the value
        /// appended through the StringBuilder overload.
        /// </summary>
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
        /// <summary>
        /// Field 1 is the event name as a string and field 2 a 32-bit timestamp. Both are optional
        /// on the wire and tracked independently by the flags.
        /// </summary>
        private string _eventName;
        /// <summary>
        /// Defaults to 0, which after a read means either "absent" or "sent as 0". The timeStamp
        /// flag is what separates the two cases.
        /// </summary>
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

        /// <summary>
        /// Strings are immutable, so copying the reference gives an independent value. The int is
        /// copied by value.
        /// </summary>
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

        /// <summary>
        /// ID 1 must arrive as String and ID 2 as I32. A mismatch skips that value and leaves the
        /// property and its flag as they were, while later fields are still read.
        /// </summary>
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
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    EventName = await iprot.ReadStringAsync(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                case 2:
                  if (field.Type == Thrift.Protocol.Entities.TType.I32) {
                    TimeStamp = await iprot.ReadI32Async(cancellationToken);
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
            var struc = new Thrift.Protocol.Entities.TStruct("NotifyEvent_args");
            await oprot.WriteStructBeginAsync(struc, cancellationToken);
            // One TField is reused for every field written. Its name, type and ID are overwritten
            // before each WriteFieldBeginAsync, so each block must set all three.
            var field = new Thrift.Protocol.Entities.TField();
            if (EventName != null && __isset.eventName) {
              field.Name = "eventName";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 1;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(EventName, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            // Only the flag guards TimeStamp, because an int cannot be null. A set value of 0 is
            // written like any other.
            if (__isset.timeStamp) {
              field.Name = "timeStamp";
              field.Type = Thrift.Protocol.Entities.TType.I32;
              field.ID = 2;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteI32Async(TimeStamp, cancellationToken);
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

        /// <summary>
        /// Example: an instance with only EventName "a" set and another with EventName "a" plus
        /// TimeStamp 0 are not equal. Their timeStamp flags differ even though both hold 0.
        /// </summary>
        public override bool Equals(object that)
        {
          var other = that as PerformanceMonitor.InternalStructs.NotifyEvent_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          return ((__isset.eventName == other.__isset.eventName) && ((!__isset.eventName) || (System.Object.Equals(EventName, other.EventName))))
            && ((__isset.timeStamp == other.__isset.timeStamp) && ((!__isset.timeStamp) || (System.Object.Equals(TimeStamp, other.TimeStamp))));
        }

        /// <summary>
        /// Fields are folded in ID order. With EventName unset and TimeStamp 5 the result is
        /// 157*397 + 5 = 62334. With both set it becomes (62329 + h)*397 + 5, where h is the
        /// string's hash.
        /// </summary>
        public override int GetHashCode() {
          int hashcode = 157;
          unchecked {
            if((EventName != null) && __isset.eventName)
            {
              hashcode = (hashcode * 397) + EventName.GetHashCode();
            }
            if(__isset.timeStamp)
            {
              hashcode = (hashcode * 397) + TimeStamp.GetHashCode();
            }
          }
          return hashcode;
        }

        /// <summary>
        /// With both fields present, the first sees the counter at 0 and writes no separator, and
        /// the second sees 1 and prefixes ", ". That gives one comma between two entries.
        /// </summary>
        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("NotifyEvent_args(");
          int tmp901 = 0;
          if ((EventName != null) && __isset.eventName)
          {
            if(0 < tmp901++) { __sb.Append(", "); }
            __sb.Append("EventName: ");
            EventName.ToString(__sb);
          }
          if (__isset.timeStamp)
          {
            if(0 < tmp901++) { __sb.Append(", "); }
            __sb.Append("TimeStamp: ");
            TimeStamp.ToString(__sb);
          }
          __sb.Append(")");
          return __sb.ToString();
        }
      }


      /// <summary>
      /// Same layout as NotifyEvent_args, with a log record string in field 1 and a 32-bit
      /// timestamp in field 2.
      /// </summary>
      public class PostLog_args : TBase, TUnionBase
      {
        private string _logRecord;
        private int _timeStamp;

        public string LogRecord
        {
          get
          {
            return _logRecord;
          }
          set
          {
            __isset.logRecord = true;
            // LogRecord may be set to null here. The flag then reads true, but WriteAsync,
            // DeepCopy, GetHashCode and ToString all still test for null before using it.
            this._logRecord = value;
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
          public bool logRecord;
          public bool timeStamp;
        }

        public PostLog_args()
        {
        }

        /// <summary>
        /// The returned object holds the same string reference and timestamp value, and both flags
        /// are copied regardless of whether the values passed their guards.
        /// </summary>
        public PerformanceMonitor.InternalStructs.PostLog_args DeepCopy()
        {
          var tmp902 = new PerformanceMonitor.InternalStructs.PostLog_args();
          if((LogRecord != null) && __isset.logRecord)
          {
            tmp902.LogRecord = this.LogRecord;
          }
          tmp902.__isset.logRecord = this.__isset.logRecord;
          if(__isset.timeStamp)
          {
            tmp902.TimeStamp = this.TimeStamp;
          }
          tmp902.__isset.timeStamp = this.__isset.timeStamp;
          return tmp902;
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
                  // ReadStringAsync returns a new string for each read, so a repeated field 1
                  // simply replaces LogRecord with the later value.
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    LogRecord = await iprot.ReadStringAsync(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                case 2:
                  if (field.Type == Thrift.Protocol.Entities.TType.I32) {
                    TimeStamp = await iprot.ReadI32Async(cancellationToken);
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
            var struc = new Thrift.Protocol.Entities.TStruct("PostLog_args");
            await oprot.WriteStructBeginAsync(struc, cancellationToken);
            var field = new Thrift.Protocol.Entities.TField();
            // A LogRecord that is flagged but null is left out, so a reader of this output sees
            // field 1 as absent rather than null.
            if (LogRecord != null && __isset.logRecord) {
              field.Name = "logRecord";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 1;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(LogRecord, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            if (__isset.timeStamp) {
              field.Name = "timeStamp";
              field.Type = Thrift.Protocol.Entities.TType.I32;
              field.ID = 2;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteI32Async(TimeStamp, cancellationToken);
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
          var other = that as PerformanceMonitor.InternalStructs.PostLog_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          return ((__isset.logRecord == other.__isset.logRecord) && ((!__isset.logRecord) || (System.Object.Equals(LogRecord, other.LogRecord))))
            && ((__isset.timeStamp == other.__isset.timeStamp) && ((!__isset.timeStamp) || (System.Object.Equals(TimeStamp, other.TimeStamp))));
        }

        /// <summary>
        /// Example: with LogRecord unset and TimeStamp set to 0, the result is 157*397 + 0 = 62329.
        /// This differs from 157 for a fully empty instance, just as Equals separates the two.
        /// </summary>
        public override int GetHashCode() {
          int hashcode = 157;
          unchecked {
            if((LogRecord != null) && __isset.logRecord)
            {
              hashcode = (hashcode * 397) + LogRecord.GetHashCode();
            }
            if(__isset.timeStamp)
            {
              hashcode = (hashcode * 397) + TimeStamp.GetHashCode();
            }
          }
          return hashcode;
        }

        /// <summary>
        /// With nothing set, the text is "PostLog_args()". Absent fields leave no placeholder, so
        /// the output shows only what would be serialized.
        /// </summary>
        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("PostLog_args(");
          int tmp903 = 0;
          if ((LogRecord != null) && __isset.logRecord)
          {
            if(0 < tmp903++) { __sb.Append(", "); }
            __sb.Append("LogRecord: ");
            LogRecord.ToString(__sb);
          }
          if (__isset.timeStamp)
          {
            if(0 < tmp903++) { __sb.Append(", "); }
            __sb.Append("TimeStamp: ");
            TimeStamp.ToString(__sb);
          }
          __sb.Append(")");
          return __sb.ToString();
        }
      }


      /// <summary>
      /// Read by PostAction_ProcessAsync, which forwards ActionRecord and TimeStamp. These map to
      /// wire IDs 1 and 2, and those IDs, not the property names, must stay stable for senders to
      /// be understood.
      /// </summary>
      public class PostAction_args : TBase, TUnionBase
      {
        private string _actionRecord;
        private int _timeStamp;

        public string ActionRecord
        {
          get
          {
            return _actionRecord;
          }
          set
          {
            __isset.actionRecord = true;
            this._actionRecord = value;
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
          public bool actionRecord;
          public bool timeStamp;
        }

        public PostAction_args()
        {
        }

        /// <summary>
        /// Produces an instance equal to this one under Equals, with the same flags and values,
        /// that can be changed without affecting the source.
        /// </summary>
        public PerformanceMonitor.InternalStructs.PostAction_args DeepCopy()
        {
          var tmp904 = new PerformanceMonitor.InternalStructs.PostAction_args();
          if((ActionRecord != null) && __isset.actionRecord)
          {
            tmp904.ActionRecord = this.ActionRecord;
          }
          tmp904.__isset.actionRecord = this.__isset.actionRecord;
          if(__isset.timeStamp)
          {
            tmp904.TimeStamp = this.TimeStamp;
          }
          tmp904.__isset.timeStamp = this.__isset.timeStamp;
          return tmp904;
        }

        /// <summary>
        /// Fields may arrive in any order, since each is matched by ID inside the loop. Only the
        /// Stop marker ends reading.
        /// </summary>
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
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    // Assigning through the property raises the actionRecord flag, which is how
                    // PostAction_ProcessAsync's later use of the value sees a field that was
                    // really sent.
                    ActionRecord = await iprot.ReadStringAsync(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                case 2:
                  if (field.Type == Thrift.Protocol.Entities.TType.I32) {
                    TimeStamp = await iprot.ReadI32Async(cancellationToken);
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

        /// <summary>
        /// Writes fields in ID order, 1 then 2, each only when flagged, and the string one also
        /// only when non-null.
        /// </summary>
        public async Task WriteAsync(Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
        {
          oprot.IncrementRecursionDepth();
          try
          {
            var struc = new Thrift.Protocol.Entities.TStruct("PostAction_args");
            await oprot.WriteStructBeginAsync(struc, cancellationToken);
            var field = new Thrift.Protocol.Entities.TField();
            if (ActionRecord != null && __isset.actionRecord) {
              field.Name = "actionRecord";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 1;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(ActionRecord, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            if (__isset.timeStamp) {
              field.Name = "timeStamp";
              field.Type = Thrift.Protocol.Entities.TType.I32;
              field.ID = 2;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteI32Async(TimeStamp, cancellationToken);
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

        /// <summary>
        /// Strings compare by content through Object.Equals, so two separately read records with
        /// the same text are equal.
        /// </summary>
        public override bool Equals(object that)
        {
          var other = that as PerformanceMonitor.InternalStructs.PostAction_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          return ((__isset.actionRecord == other.__isset.actionRecord) && ((!__isset.actionRecord) || (System.Object.Equals(ActionRecord, other.ActionRecord))))
            && ((__isset.timeStamp == other.__isset.timeStamp) && ((!__isset.timeStamp) || (System.Object.Equals(TimeStamp, other.TimeStamp))));
        }

        /// <summary>
        /// The multiply by 397 can exceed int range for large string hashes. The unchecked block
        /// lets it wrap, so the result is still a valid int and no exception is thrown.
        /// </summary>
        public override int GetHashCode() {
          int hashcode = 157;
          unchecked {
            if((ActionRecord != null) && __isset.actionRecord)
            {
              hashcode = (hashcode * 397) + ActionRecord.GetHashCode();
            }
            if(__isset.timeStamp)
            {
              hashcode = (hashcode * 397) + TimeStamp.GetHashCode();
            }
          }
          return hashcode;
        }

        /// <summary>
        /// Fields appear in the same ID order as on the wire, separated by ", " only between
        /// present entries.
        /// </summary>
        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("PostAction_args(");
          int tmp905 = 0;
          if ((ActionRecord != null) && __isset.actionRecord)
          {
            if(0 < tmp905++) { __sb.Append(", "); }
            __sb.Append("ActionRecord: ");
            ActionRecord.ToString(__sb);
          }
          if (__isset.timeStamp)
          {
            if(0 < tmp905++) { __sb.Append(", "); }
            __sb.Append("TimeStamp: ");
            TimeStamp.ToString(__sb);
          }
          __sb.Append(")");
          return __sb.ToString();
        }
      }


      /// <summary>
      /// Carries a file path string as field 1 and a boolean force flag as field 2.
      /// </summary>
      public class AddAttachMent_args : TBase, TUnionBase
      {
        private string _filePath;
        private bool _forceUpload;

        public string FilePath
        {
          get
          {
            return _filePath;
          }
          set
          {
            __isset.filePath = true;
            this._filePath = value;
          }
        }

        public bool ForceUpload
        {
          get
          {
            return _forceUpload;
          }
          set
          {
            __isset.forceUpload = true;
            // Assigning false still raises the forceUpload flag, so an explicit false is written
            // out while an untouched flag is not.
            this._forceUpload = value;
          }
        }

        public Isset __isset;
        public struct Isset
        {
          public bool filePath;
          public bool forceUpload;
        }

        public AddAttachMent_args()
        {
        }

        /// <summary>
        /// FilePath is guarded by both the flag and a null test, and ForceUpload only by its flag,
        /// because a bool cannot be null.
        /// </summary>
        public PerformanceMonitor.InternalStructs.AddAttachMent_args DeepCopy()
        {
          var tmp906 = new PerformanceMonitor.InternalStructs.AddAttachMent_args();
          if((FilePath != null) && __isset.filePath)
          {
            tmp906.FilePath = this.FilePath;
          }
          tmp906.__isset.filePath = this.__isset.filePath;
          if(__isset.forceUpload)
          {
            tmp906.ForceUpload = this.ForceUpload;
          }
          tmp906.__isset.forceUpload = this.__isset.forceUpload;
          return tmp906;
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
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    FilePath = await iprot.ReadStringAsync(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                case 2:
                  // Field 2 must carry the Bool wire type. Any other type for ID 2 is skipped and
                  // ForceUpload keeps its prior value and flag.
                  if (field.Type == Thrift.Protocol.Entities.TType.Bool) {
                    ForceUpload = await iprot.ReadBoolAsync(cancellationToken);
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
            var struc = new Thrift.Protocol.Entities.TStruct("AddAttachMent_args");
            await oprot.WriteStructBeginAsync(struc, cancellationToken);
            var field = new Thrift.Protocol.Entities.TField();
            if (FilePath != null && __isset.filePath) {
              field.Name = "filePath";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 1;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(FilePath, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            // A set ForceUpload is written even when false, so the receiver can tell an explicit
            // false from an omitted flag.
            if (__isset.forceUpload) {
              field.Name = "forceUpload";
              field.Type = Thrift.Protocol.Entities.TType.Bool;
              field.ID = 2;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteBoolAsync(ForceUpload, cancellationToken);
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
          var other = that as PerformanceMonitor.InternalStructs.AddAttachMent_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          // Example: FilePath "a" with ForceUpload unset does not equal FilePath "a" with
          // ForceUpload set to false, because the forceUpload flags differ.
          return ((__isset.filePath == other.__isset.filePath) && ((!__isset.filePath) || (System.Object.Equals(FilePath, other.FilePath))))
            && ((__isset.forceUpload == other.__isset.forceUpload) && ((!__isset.forceUpload) || (System.Object.Equals(ForceUpload, other.ForceUpload))));
        }

        public override int GetHashCode() {
          int hashcode = 157;
          unchecked {
            if((FilePath != null) && __isset.filePath)
            {
              hashcode = (hashcode * 397) + FilePath.GetHashCode();
            }
            // Example: with FilePath unset and ForceUpload true, the hash is 157*397 + 1 = 62330.
            // With FilePath set to a string of hash h and ForceUpload true, it is (62329 + h)*397
            // + 1.
            if(__isset.forceUpload)
            {
              hashcode = (hashcode * 397) + ForceUpload.GetHashCode();
            }
          }
          return hashcode;
        }

        /// <summary>
        /// Each present entry is appended through the StringBuilder overload, so no intermediate
        /// strings are built per field.
        /// </summary>
        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("AddAttachMent_args(");
          int tmp907 = 0;
          if ((FilePath != null) && __isset.filePath)
          {
            if(0 < tmp907++) { __sb.Append(", "); }
            __sb.Append("FilePath: ");
            FilePath.ToString(__sb);
          }
          if (__isset.forceUpload)
          {
            if(0 < tmp907++) { __sb.Append(", "); }
            __sb.Append("ForceUpload: ");
            ForceUpload.ToString(__sb);
          }
          __sb.Append(")");
          return __sb.ToString();
        }
      }


      /// <summary>
      /// Carries two string fields, a key name as ID 1 and a value as ID 2. Each is tracked by its
      /// own flag.
      /// </summary>
      public class AddAdditionalData_args : TBase, TUnionBase
      {
        private string _keyName;
        private string _value;

        public string KeyName
        {
          get
          {
            return _keyName;
          }
          set
          {
            __isset.keyName = true;
            this._keyName = value;
          }
        }

        public string Value
        {
          get
          {
            return _value;
          }
          set
          {
            __isset.value = true;
            this._value = value;
          }
        }

        public Isset __isset;
        public struct Isset
        {
          public bool keyName;
          public bool value;
        }

        public AddAdditionalData_args()
        {
        }

        public PerformanceMonitor.InternalStructs.AddAdditionalData_args DeepCopy()
        {
          var tmp908 = new PerformanceMonitor.InternalStructs.AddAdditionalData_args();
          if((KeyName != null) && __isset.keyName)
          {
            tmp908.KeyName = this.KeyName;
          }
          tmp908.__isset.keyName = this.__isset.keyName;
          // Each string field is copied independently, so a flagged null Value is carried over as
          // flagged and null while KeyName is copied normally.
          if((Value != null) && __isset.value)
          {
            tmp908.Value = this.Value;
          }
          tmp908.__isset.value = this.__isset.value;
          return tmp908;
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
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    // Field IDs 1 and 2 are both strings, so a sender that swaps the IDs still
                    // decodes without error, with the two values simply landing in the other
                    // property.
                    KeyName = await iprot.ReadStringAsync(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                case 2:
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    Value = await iprot.ReadStringAsync(cancellationToken);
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
            var struc = new Thrift.Protocol.Entities.TStruct("AddAdditionalData_args");
            await oprot.WriteStructBeginAsync(struc, cancellationToken);
            var field = new Thrift.Protocol.Entities.TField();
            if (KeyName != null && __isset.keyName) {
              field.Name = "keyName";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 1;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(KeyName, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            // Both fields use the same null-and-flag test, so an instance can serialize with only
            // a value and no key. The receiver then sees only field 2.
            if (Value != null && __isset.value) {
              field.Name = "value";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 2;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(Value, cancellationToken);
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
          var other = that as PerformanceMonitor.InternalStructs.AddAdditionalData_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          // Both clauses must hold. A mismatch in either the flag or the content of KeyName or
          // Value makes the instances unequal.
          return ((__isset.keyName == other.__isset.keyName) && ((!__isset.keyName) || (System.Object.Equals(KeyName, other.KeyName))))
            && ((__isset.value == other.__isset.value) && ((!__isset.value) || (System.Object.Equals(Value, other.Value))));
        }

        public override int GetHashCode() {
          int hashcode = 157;
          unchecked {
            if((KeyName != null) && __isset.keyName)
            {
              hashcode = (hashcode * 397) + KeyName.GetHashCode();
            }
            // Value is folded after KeyName, so the same two strings stored the other way round
            // give a different hash, in line with Equals treating them as different.
            if((Value != null) && __isset.value)
            {
              hashcode = (hashcode * 397) + Value.GetHashCode();
            }
          }
          return hashcode;
        }

        /// <summary>
        /// Example: with KeyName "k" set and Value unset, only the key entry appears, with no
        /// trailing separator.
        /// </summary>
        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("AddAdditionalData_args(");
          int tmp909 = 0;
          if ((KeyName != null) && __isset.keyName)
          {
            if(0 < tmp909++) { __sb.Append(", "); }
            __sb.Append("KeyName: ");
            KeyName.ToString(__sb);
          }
          if ((Value != null) && __isset.value)
          {
            if(0 < tmp909++) { __sb.Append(", "); }
            __sb.Append("Value: ");
            Value.ToString(__sb);
          }
          __sb.Append(")");
          return __sb.ToString();
        }
      }


      /// <summary>
      /// Carries three string fields: a status key as ID 1, a value as ID 2 and a context as ID 3.
      /// UpdateStatus_ProcessAsync forwards them in that order.
      /// </summary>
      public class UpdateStatus_args : TBase, TUnionBase
      {
        private string _statusKey;
        private string _value;
        private string _context;

        public string StatusKey
        {
          get
          {
            return _statusKey;
          }
          set
          {
            __isset.statusKey = true;
            this._statusKey = value;
          }
        }

        public string Value
        {
          get
          {
            return _value;
          }
          set
          {
            __isset.value = true;
            this._value = value;
          }
        }

        public string Context
        {
          get
          {
            return _context;
          }
          set
          {
            __isset.context = true;
            this._context = value;
          }
        }

        public Isset __isset;
        public struct Isset
        {
          public bool statusKey;
          public bool value;
          public bool context;
        }

        public UpdateStatus_args()
        {
        }

        public PerformanceMonitor.InternalStructs.UpdateStatus_args DeepCopy()
        {
          // All three strings follow the same rule: the reference is copied when flagged and
          // non-null, and the flag is copied in every case.
          var tmp910 = new PerformanceMonitor.InternalStructs.UpdateStatus_args();
          if((StatusKey != null) && __isset.statusKey)
          {
            tmp910.StatusKey = this.StatusKey;
          }
          tmp910.__isset.statusKey = this.__isset.statusKey;
          if((Value != null) && __isset.value)
          {
            tmp910.Value = this.Value;
          }
          tmp910.__isset.value = this.__isset.value;
          if((Context != null) && __isset.context)
          {
            tmp910.Context = this.Context;
          }
          tmp910.__isset.context = this.__isset.context;
          return tmp910;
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
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    StatusKey = await iprot.ReadStringAsync(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                case 2:
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    Value = await iprot.ReadStringAsync(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                // Context is the third string field. Like the others, a non-string type under ID 3
                // is skipped, leaving Context null and unflagged.
                case 3:
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    Context = await iprot.ReadStringAsync(cancellationToken);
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
            var struc = new Thrift.Protocol.Entities.TStruct("UpdateStatus_args");
            await oprot.WriteStructBeginAsync(struc, cancellationToken);
            var field = new Thrift.Protocol.Entities.TField();
            if (StatusKey != null && __isset.statusKey) {
              field.Name = "statusKey";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 1;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(StatusKey, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            if (Value != null && __isset.value) {
              field.Name = "value";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 2;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(Value, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            // Only flagged, non-null fields are written. With StatusKey and Context set but Value
            // null, the output contains IDs 1 and 3 and a reader sees no ID 2.
            if (Context != null && __isset.context) {
              field.Name = "context";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 3;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(Context, cancellationToken);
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
          var other = that as PerformanceMonitor.InternalStructs.UpdateStatus_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          // All three flag-and-value clauses must hold together. One differing Context is enough
          // to make two otherwise equal instances unequal.
          return ((__isset.statusKey == other.__isset.statusKey) && ((!__isset.statusKey) || (System.Object.Equals(StatusKey, other.StatusKey))))
            && ((__isset.value == other.__isset.value) && ((!__isset.value) || (System.Object.Equals(Value, other.Value))))
            && ((__isset.context == other.__isset.context) && ((!__isset.context) || (System.Object.Equals(Context, other.Context))));
        }

        /// <summary>
        /// Example: with only Context set to a string of hash h, the result is 157*397 + h = 62329
        /// + h, the same as with only StatusKey set to that string. Such collisions are allowed
        /// because Equals still tells the instances apart.
        /// </summary>
        public override int GetHashCode() {
          int hashcode = 157;
          unchecked {
            if((StatusKey != null) && __isset.statusKey)
            {
              hashcode = (hashcode * 397) + StatusKey.GetHashCode();
            }
            if((Value != null) && __isset.value)
            {
              hashcode = (hashcode * 397) + Value.GetHashCode();
            }
            if((Context != null) && __isset.context)
            {
              hashcode = (hashcode * 397) + Context.GetHashCode();
            }
          }
          return hashcode;
        }

        /// <summary>
        /// Separators depend only on how many fields were appended before, so with StatusKey absent
        /// the output begins directly with "Value: ".
        /// </summary>
        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("UpdateStatus_args(");
          int tmp911 = 0;
          if ((StatusKey != null) && __isset.statusKey)
          {
            if(0 < tmp911++) { __sb.Append(", "); }
            __sb.Append("StatusKey: ");
            StatusKey.ToString(__sb);
          }
          if ((Value != null) && __isset.value)
          {
            if(0 < tmp911++) { __sb.Append(", "); }
            __sb.Append("Value: ");
            Value.ToString(__sb);
          }
          if ((Context != null) && __isset.context)
          {
            if(0 < tmp911++) { __sb.Append(", "); }
            __sb.Append("Context: ");
            Context.ToString(__sb);
          }
          __sb.Append(")");
          return __sb.ToString();
        }
      }


      /// <summary>
      /// Carries one optional string, a product name, as field 1. StopMonitorPro_ProcessAsync reads
      /// it.
      /// </summary>
      public class StopMonitorPro_args : TBase, TUnionBase
      {
        private string _productName;

        public string ProductName
        {
          get
          {
            return _productName;
          }
          set
          {
            __isset.productName = true;
            this._productName = value;
          }
        }

        public Isset __isset;
        public struct Isset
        {
          public bool productName;
        }

        public StopMonitorPro_args()
        {
        }

        /// <summary>
        /// Returns an instance with the same product name reference and flag, or an empty one when
        /// the field was never set.
        /// </summary>
        public PerformanceMonitor.InternalStructs.StopMonitorPro_args DeepCopy()
        {
          var tmp912 = new PerformanceMonitor.InternalStructs.StopMonitorPro_args();
          if((ProductName != null) && __isset.productName)
          {
            tmp912.ProductName = this.ProductName;
          }
          tmp912.__isset.productName = this.__isset.productName;
          return tmp912;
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
                // Only ID 1 with String type is kept. Every other field the sender includes is
                // skipped, so extra data does not cause an error.
                case 1:
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    ProductName = await iprot.ReadStringAsync(cancellationToken);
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
            var struc = new Thrift.Protocol.Entities.TStruct("StopMonitorPro_args");
            await oprot.WriteStructBeginAsync(struc, cancellationToken);
            var field = new Thrift.Protocol.Entities.TField();
            // With ProductName unset or null, the output is an empty struct, which the reader
            // decodes as a call with no product name.
            if (ProductName != null && __isset.productName) {
              field.Name = "productName";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 1;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(ProductName, cancellationToken);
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
          var other = that as PerformanceMonitor.InternalStructs.StopMonitorPro_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          // Example: two instances both flagged with a null ProductName are equal, since
          // Object.Equals(null, null) is true, but neither equals an unflagged instance.
          return ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (System.Object.Equals(ProductName, other.ProductName))));
        }

        /// <summary>
        /// With ProductName present the result is 62329 plus the string's hash. A flagged null
        /// keeps 157, so it hashes like the unflagged instance while Equals separates them, which
        /// is allowed because equal instances still share a hash.
        /// </summary>
        public override int GetHashCode() {
          int hashcode = 157;
          unchecked {
            if((ProductName != null) && __isset.productName)
            {
              hashcode = (hashcode * 397) + ProductName.GetHashCode();
            }
          }
          return hashcode;
        }

        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("StopMonitorPro_args(");
          int tmp913 = 0;
          if ((ProductName != null) && __isset.productName)
          {
            if(0 < tmp913++) { __sb.Append(", "); }
            __sb.Append("ProductName: ");
            ProductName.ToString(__sb);
          }
          __sb.Append(")");
          return __sb.ToString();
        }
      }


      /// <summary>
      /// Extends the NotifyEvent layout with a product name as field 3. Fields 1 and 2 keep the
      /// same IDs and types as in NotifyEvent_args.
      /// </summary>
      public class NotifyEventPro_args : TBase, TUnionBase
      {
        private string _eventName;
        private int _timeStamp;
        private string _productName;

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

        public string ProductName
        {
          get
          {
            return _productName;
          }
          set
          {
            __isset.productName = true;
            this._productName = value;
          }
        }

        public Isset __isset;
        public struct Isset
        {
          public bool eventName;
          public bool timeStamp;
          public bool productName;
        }

        public NotifyEventPro_args()
        {
        }

        /// <summary>
        /// Three independent guarded copies are made, with the int guarded only by its flag. The
        /// result equals the source under Equals.
        /// </summary>
        public PerformanceMonitor.InternalStructs.NotifyEventPro_args DeepCopy()
        {
          var tmp914 = new PerformanceMonitor.InternalStructs.NotifyEventPro_args();
          if((EventName != null) && __isset.eventName)
          {
            tmp914.EventName = this.EventName;
          }
          tmp914.__isset.eventName = this.__isset.eventName;
          if(__isset.timeStamp)
          {
            tmp914.TimeStamp = this.TimeStamp;
          }
          tmp914.__isset.timeStamp = this.__isset.timeStamp;
          if((ProductName != null) && __isset.productName)
          {
            tmp914.ProductName = this.ProductName;
          }
          tmp914.__isset.productName = this.__isset.productName;
          return tmp914;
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
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    EventName = await iprot.ReadStringAsync(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                // TimeStamp accepts only I32. A sender using a 64-bit value for ID 2 has it
                // skipped, and the handler later receives 0.
                case 2:
                  if (field.Type == Thrift.Protocol.Entities.TType.I32) {
                    TimeStamp = await iprot.ReadI32Async(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                // ProductName is matched by ID 3. A sender that omits it leaves the flag false and
                // the handler gets null.
                case 3:
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    ProductName = await iprot.ReadStringAsync(cancellationToken);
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
            var struc = new Thrift.Protocol.Entities.TStruct("NotifyEventPro_args");
            await oprot.WriteStructBeginAsync(struc, cancellationToken);
            var field = new Thrift.Protocol.Entities.TField();
            if (EventName != null && __isset.eventName) {
              field.Name = "eventName";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 1;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(EventName, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            if (__isset.timeStamp) {
              field.Name = "timeStamp";
              field.Type = Thrift.Protocol.Entities.TType.I32;
              field.ID = 2;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteI32Async(TimeStamp, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            // Written last, after the timestamp, so the output keeps ascending field order 1, 2, 3
            // whenever all three are present.
            if (ProductName != null && __isset.productName) {
              field.Name = "productName";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 3;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(ProductName, cancellationToken);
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
          var other = that as PerformanceMonitor.InternalStructs.NotifyEventPro_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          // Each of the three fields adds one clause. An unset field on both sides counts as equal
          // even if the stored values differ, for example two TimeStamp values left at different
          // numbers after their flags were cleared directly.
          return ((__isset.eventName == other.__isset.eventName) && ((!__isset.eventName) || (System.Object.Equals(EventName, other.EventName))))
            && ((__isset.timeStamp == other.__isset.timeStamp) && ((!__isset.timeStamp) || (System.Object.Equals(TimeStamp, other.TimeStamp))))
            && ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (System.Object.Equals(ProductName, other.ProductName))));
        }

        /// <summary>
        /// Example: with EventName unset, TimeStamp 5 and ProductName unset, the result is 62334,
        /// the same as NotifyEvent_args with only TimeStamp 5. Hashes are only compared within one
        /// type, where Equals settles the match.
        /// </summary>
        public override int GetHashCode() {
          int hashcode = 157;
          unchecked {
            if((EventName != null) && __isset.eventName)
            {
              hashcode = (hashcode * 397) + EventName.GetHashCode();
            }
            if(__isset.timeStamp)
            {
              hashcode = (hashcode * 397) + TimeStamp.GetHashCode();
            }
            if((ProductName != null) && __isset.productName)
            {
              hashcode = (hashcode * 397) + ProductName.GetHashCode();
            }
          }
          return hashcode;
        }

        /// <summary>
        /// The counter is shared by all three blocks, so the separator logic works for any subset
        /// of present fields.
        /// </summary>
        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("NotifyEventPro_args(");
          int tmp915 = 0;
          if ((EventName != null) && __isset.eventName)
          {
            if(0 < tmp915++) { __sb.Append(", "); }
            __sb.Append("EventName: ");
            EventName.ToString(__sb);
          }
          if (__isset.timeStamp)
          {
            if(0 < tmp915++) { __sb.Append(", "); }
            __sb.Append("TimeStamp: ");
            TimeStamp.ToString(__sb);
          }
          if ((ProductName != null) && __isset.productName)
          {
            if(0 < tmp915++) { __sb.Append(", "); }
            __sb.Append("ProductName: ");
            ProductName.ToString(__sb);
          }
          __sb.Append(")");
          return __sb.ToString();
        }
      }


      /// <summary>
      /// Adds a product name as field 3 to the log record and timestamp of PostLog_args.
      /// PostLogPro_ProcessAsync forwards all three.
      /// </summary>
      public class PostLogPro_args : TBase, TUnionBase
      {
        private string _logRecord;
        private int _timeStamp;
        private string _productName;

        public string LogRecord
        {
          get
          {
            return _logRecord;
          }
          set
          {
            // The flag records that a value was assigned, not that it is non-null. Serialization
            // and copying check both conditions separately.
            __isset.logRecord = true;
            this._logRecord = value;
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

        public string ProductName
        {
          get
          {
            return _productName;
          }
          set
          {
            __isset.productName = true;
            this._productName = value;
          }
        }

        public Isset __isset;
        public struct Isset
        {
          public bool logRecord;
          public bool timeStamp;
          public bool productName;
        }

        public PostLogPro_args()
        {
        }

        public PerformanceMonitor.InternalStructs.PostLogPro_args DeepCopy()
        {
          // Only the three named fields are copied. Fields that were skipped while reading are not
          // kept anywhere, so a copy cannot re-emit them.
          var tmp916 = new PerformanceMonitor.InternalStructs.PostLogPro_args();
          if((LogRecord != null) && __isset.logRecord)
          {
            tmp916.LogRecord = this.LogRecord;
          }
          tmp916.__isset.logRecord = this.__isset.logRecord;
          if(__isset.timeStamp)
          {
            tmp916.TimeStamp = this.TimeStamp;
          }
          tmp916.__isset.timeStamp = this.__isset.timeStamp;
          if((ProductName != null) && __isset.productName)
          {
            tmp916.ProductName = this.ProductName;
          }
          tmp916.__isset.productName = this.__isset.productName;
          return tmp916;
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
              // Stop ends the loop even if some expected IDs never appeared. No field is required,
              // and missing ones simply stay unflagged.
              if (field.Type == Thrift.Protocol.Entities.TType.Stop) { 
                break;
              }
              switch (field.ID)
              {
                case 1:
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    LogRecord = await iprot.ReadStringAsync(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                case 2:
                  if (field.Type == Thrift.Protocol.Entities.TType.I32) {
                    TimeStamp = await iprot.ReadI32Async(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                case 3:
                  if (field.Type == Thrift.Protocol.Entities.TType.String) {
                    ProductName = await iprot.ReadStringAsync(cancellationToken);
                  } else { 
                    await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  }
                  break;
                default: 
                  await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                  break;
              }

              // Each field's end is read after its value or skip, keeping the protocol's field
              // framing balanced before the next ReadFieldBeginAsync.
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
            var struc = new Thrift.Protocol.Entities.TStruct("PostLogPro_args");
            await oprot.WriteStructBeginAsync(struc, cancellationToken);
            var field = new Thrift.Protocol.Entities.TField();
            // All three writes follow the same pattern with the reused TField. Changing a field's
            // ID here without changing the matching case in ReadAsync would make this type unable
            // to read its own output.
            if (LogRecord != null && __isset.logRecord) {
              field.Name = "logRecord";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 1;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(LogRecord, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            if (__isset.timeStamp) {
              field.Name = "timeStamp";
              field.Type = Thrift.Protocol.Entities.TType.I32;
              field.ID = 2;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteI32Async(TimeStamp, cancellationToken);
              await oprot.WriteFieldEndAsync(cancellationToken);
            }
            if (ProductName != null && __isset.productName) {
              field.Name = "productName";
              field.Type = Thrift.Protocol.Entities.TType.String;
              field.ID = 3;
              await oprot.WriteFieldBeginAsync(field, cancellationToken);
              await oprot.WriteStringAsync(ProductName, cancellationToken);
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
          var other = that as PerformanceMonitor.InternalStructs.PostLogPro_args;
          if (other == null) return false;
          if (ReferenceEquals(this, other)) return true;
          // Instances read from the same bytes compare equal, since each flag and value is set the
          // same way during reading.
          return ((__isset.logRecord == other.__isset.logRecord) && ((!__isset.logRecord) || (System.Object.Equals(LogRecord, other.LogRecord))))
            && ((__isset.timeStamp == other.__isset.timeStamp) && ((!__isset.timeStamp) || (System.Object.Equals(TimeStamp, other.TimeStamp))))
            && ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (System.Object.Equals(ProductName, other.ProductName))));
        }

        /// <summary>
        /// Folding in ID order means that with all three present the result is ((62329 + h1)*397 +
        /// t)*397 + h3, where h1 and h3 are the string hashes and t is the timestamp, wrapping on
        /// overflow.
        /// </summary>
        public override int GetHashCode() {
          int hashcode = 157;
          unchecked {
            if((LogRecord != null) && __isset.logRecord)
            {
              hashcode = (hashcode * 397) + LogRecord.GetHashCode();
            }
            if(__isset.timeStamp)
            {
              hashcode = (hashcode * 397) + TimeStamp.GetHashCode();
            }
            if((ProductName != null) && __isset.productName)
            {
              hashcode = (hashcode * 397) + ProductName.GetHashCode();
            }
          }
          return hashcode;
        }

        /// <summary>
        /// Example: with only ProductName present, the output holds a single "ProductName: " entry
        /// with no leading separator, because the counter is still 0 when that block runs.
        /// </summary>
        public override string ToString()
        {
          var __sb = new System.Text.StringBuilder("PostLogPro_args(");
          int tmp917 = 0;
          if ((LogRecord != null) && __isset.logRecord)
          {
            if(0 < tmp917++) { __sb.Append(", "); }
            __sb.Append("LogRecord: ");
            LogRecord.ToString(__sb);
          }
          if (__isset.timeStamp)
          {
            if(0 < tmp917++) { __sb.Append(", "); }
            __sb.Append("TimeStamp: ");
            TimeStamp.ToString(__sb);
          }
          if ((ProductName != null) && __isset.productName)
          {
            if(0 < tmp917++) { __sb.Append(", "); }
            __sb.Append("ProductName: ");
            ProductName.ToString(__sb);
          }
          __sb.Append(")");
          return __sb.ToString();
        }
      }

    }
  }
}
