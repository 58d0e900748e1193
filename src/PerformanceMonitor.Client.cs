/*
 * Sends and receives the monitor service's one-way calls over Thrift. Client turns each call into
 * a single outgoing message: a header carrying the call name, the Oneway type and the current
 * SeqId, then a serialized args struct, then the message end and a transport flush; it never waits
 * for a reply. AsyncProcessor is the receiving side: it reads a header, looks the name up in
 * processMap_, decodes the matching args and hands them to an IAsync implementation, logging
 * instead of returning any error that implementation throws. A call is dispatched only if the name
 * Client writes matches a key registered in the processor's constructor.
 */
using Microsoft.Extensions.Logging;

namespace SolneZo
{
	public partial class PerformanceMonitor {
		/// <summary>
		/// Client-side stub. Every IAsync method here is a thin wrapper over a send_ method of the
		/// same name, and no method reads from InputProtocol, so a caller learns of failures only
		/// through exceptions thrown while writing or flushing.
		/// </summary>
		public class Client : Thrift.TBaseClient, System.IDisposable, PerformanceMonitor.IAsync
		{
			/// <summary>
			/// Single-protocol form: the same protocol object serves both directions, which suits a
			/// duplex transport.
			/// </summary>
			public Client(Thrift.Protocol.TProtocol protocol) : this(protocol, protocol)
			{
			}

			/// <summary>
			/// Separate input and output protocols are handed to TBaseClient; the send methods
			/// below use only OutputProtocol.
			/// </summary>
			public Client(Thrift.Protocol.TProtocol inputProtocol, Thrift.Protocol.TProtocol outputProtocol) : base(inputProtocol, outputProtocol)
			{
			}

			/// <summary>
			/// Completes once the message has been written and flushed, not when the server has
			/// handled it; there is no return value or acknowledgement.
			/// </summary>
			public async System.Threading.Tasks.Task StartMonitor(MonitoredProcessInfo processInfo, System.Threading.CancellationToken cancellationToken = default)
			{
				// Awaiting here lets exceptions from writing or flushing surface on the caller's
				// task.
				await send_StartMonitor(processInfo, cancellationToken);
			}

			/// <summary>
			/// Each send_ method follows the same four steps, and their order matters: the header
			/// comes before the args struct, the struct before WriteMessageEndAsync, and the flush
			/// last so that a buffering transport puts the bytes on the wire. Without the flush the
			/// call could stay in the buffer while the task already reports completion.
			/// </summary>
			public async System.Threading.Tasks.Task send_StartMonitor(MonitoredProcessInfo processInfo, System.Threading.CancellationToken cancellationToken = default)
			{
				// The header names the remote method, and ProcessAsync uses this exact string as
				// its processMap_ key; renaming it here without changing the registration makes
				// the receiver answer with an UnknownMethod exception. Oneway tells the peer that
				// no reply is expected, and SeqId is passed through as it stands on the base
				// client.
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("StartMonitor", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				// A fresh args struct is built for each call, and the processInfo reference is
				// assigned as given, with no null check here.
				var args = new PerformanceMonitor.InternalStructs.StartMonitor_args();
				args.ProcessInfo = processInfo;
				// Serializes the args as the message body; its fields must correspond to what
				// StartMonitor_args.ReadAsync expects on the receiving side.
				await args.WriteAsync(OutputProtocol, cancellationToken);
				// Closes the message framing so the receiver's ReadMessageEndAsync finds the end
				// where it expects it.
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				// Pushes the buffered bytes of the whole message to the peer in one step.
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Same one-way pattern with no parameters besides the token: only the header and an
			/// argument-less body are sent.
			/// </summary>
			public async System.Threading.Tasks.Task StopMonitor(System.Threading.CancellationToken cancellationToken = default)
			{
				await send_StopMonitor(cancellationToken);
			}

			public async System.Threading.Tasks.Task send_StopMonitor(System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("StopMonitor", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.StopMonitor_args();
				// The empty struct is still written so that the receiver's args.ReadAsync finds a
				// well-formed body to consume.
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Sends a single bool: for ShowMonitor(true) the body carries Show = true, and the
			/// receiver passes that value unchanged to IAsync.ShowMonitor.
			/// </summary>
			public async System.Threading.Tasks.Task ShowMonitor(bool show, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_ShowMonitor(show, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_ShowMonitor(bool show, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("ShowMonitor", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.ShowMonitor_args();
				args.Show = show;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Worked example: NotifyEvent("Open", 42) writes a Oneway header named NotifyEvent,
			/// then a body with EventName = "Open" and TimeStamp = 42, then ends and flushes the
			/// message. The timestamp is an int, so it is limited to the 32-bit signed range.
			/// </summary>
			public async System.Threading.Tasks.Task NotifyEvent(string eventName, int timeStamp, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_NotifyEvent(eventName, timeStamp, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_NotifyEvent(string eventName, int timeStamp, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("NotifyEvent", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.NotifyEvent_args();
				args.EventName = eventName;
				args.TimeStamp = timeStamp;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Same shape as NotifyEvent, but the string goes into LogRecord; logRecord and
			/// timeStamp are copied into the args unchanged.
			/// </summary>
			public async System.Threading.Tasks.Task PostLog(string logRecord, int timeStamp, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_PostLog(logRecord, timeStamp, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_PostLog(string logRecord, int timeStamp, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("PostLog", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.PostLog_args();
				args.LogRecord = logRecord;
				args.TimeStamp = timeStamp;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Sends actionRecord with timeStamp and, like the other one-way calls, returns once
			/// the message is flushed.
			/// </summary>
			public async System.Threading.Tasks.Task PostAction(string actionRecord, int timeStamp, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_PostAction(actionRecord, timeStamp, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_PostAction(string actionRecord, int timeStamp, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("PostAction", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.PostAction_args();
				args.ActionRecord = actionRecord;
				args.TimeStamp = timeStamp;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Sends the file path string and the forceUpload flag; only the path text travels in
			/// the message, not the file contents.
			/// </summary>
			public async System.Threading.Tasks.Task AddAttachMent(string filePath, bool forceUpload, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_AddAttachMent(filePath, forceUpload, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_AddAttachMent(string filePath, bool forceUpload, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("AddAttachMent", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.AddAttachMent_args();
				args.FilePath = filePath;
				args.ForceUpload = forceUpload;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Sends one key/value pair of strings. Nothing here checks for duplicate or empty
			/// keys, so any such rule rests with the receiving implementation.
			/// </summary>
			public async System.Threading.Tasks.Task AddAdditionalData(string keyName, string value, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_AddAdditionalData(keyName, value, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_AddAdditionalData(string keyName, string value, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("AddAdditionalData", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.AddAdditionalData_args();
				args.KeyName = keyName;
				args.Value = value;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Carries three strings, statusKey, value and context, written as the three fields of
			/// UpdateStatus_args.
			/// </summary>
			public async System.Threading.Tasks.Task UpdateStatus(string statusKey, string value, string context, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_UpdateStatus(statusKey, value, context, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_UpdateStatus(string statusKey, string value, string context, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("UpdateStatus", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.UpdateStatus_args();
				args.StatusKey = statusKey;
				args.Value = value;
				args.Context = context;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// The Pro calls from here on mirror the earlier ones and add a productName string
			/// field. Each has its own message name, so StopMonitor and StopMonitorPro reach
			/// different processor entries.
			/// </summary>
			public async System.Threading.Tasks.Task StopMonitorPro(string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_StopMonitorPro(productName, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_StopMonitorPro(string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("StopMonitorPro", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.StopMonitorPro_args();
				args.ProductName = productName;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Example: NotifyEventPro("Open", 42, "Editor") produces the NotifyEvent body plus
			/// ProductName = "Editor", under the header name NotifyEventPro.
			/// </summary>
			public async System.Threading.Tasks.Task NotifyEventPro(string eventName, int timeStamp, string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_NotifyEventPro(eventName, timeStamp, productName, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_NotifyEventPro(string eventName, int timeStamp, string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("NotifyEventPro", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.NotifyEventPro_args();
				args.EventName = eventName;
				args.TimeStamp = timeStamp;
				args.ProductName = productName;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Same fields as PostLog plus productName, sent under the name PostLogPro.
			/// </summary>
			public async System.Threading.Tasks.Task PostLogPro(string logRecord, int timeStamp, string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_PostLogPro(logRecord, timeStamp, productName, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_PostLogPro(string logRecord, int timeStamp, string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("PostLogPro", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.PostLogPro_args();
				args.LogRecord = logRecord;
				args.TimeStamp = timeStamp;
				args.ProductName = productName;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Same fields as PostAction plus productName, sent under the name PostActionPro.
			/// </summary>
			public async System.Threading.Tasks.Task PostActionPro(string actionRecord, int timeStamp, string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_PostActionPro(actionRecord, timeStamp, productName, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_PostActionPro(string actionRecord, int timeStamp, string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("PostActionPro", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.PostActionPro_args();
				args.ActionRecord = actionRecord;
				args.TimeStamp = timeStamp;
				args.ProductName = productName;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Same fields as AddAttachMent plus productName; again only the path string is sent.
			/// </summary>
			public async System.Threading.Tasks.Task AddAttachMentPro(string filePath, bool forceUpload, string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_AddAttachMentPro(filePath, forceUpload, productName, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_AddAttachMentPro(string filePath, bool forceUpload, string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("AddAttachMentPro", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.AddAttachMentPro_args();
				args.FilePath = filePath;
				args.ForceUpload = forceUpload;
				args.ProductName = productName;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Same key/value pair as AddAdditionalData, plus the productName it belongs to.
			/// </summary>
			public async System.Threading.Tasks.Task AddAdditionalDataPro(string keyName, string value, string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_AddAdditionalDataPro(keyName, value, productName, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_AddAdditionalDataPro(string keyName, string value, string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("AddAdditionalDataPro", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.AddAdditionalDataPro_args();
				args.KeyName = keyName;
				args.Value = value;
				args.ProductName = productName;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Four strings in the order statusKey, value, context, productName, copied into
			/// UpdateStatusPro_args.
			/// </summary>
			public async System.Threading.Tasks.Task UpdateStatusPro(string statusKey, string value, string context, string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_UpdateStatusPro(statusKey, value, context, productName, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_UpdateStatusPro(string statusKey, string value, string context, string productName, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("UpdateStatusPro", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.UpdateStatusPro_args();
				args.StatusKey = statusKey;
				args.Value = value;
				args.Context = context;
				args.ProductName = productName;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Takes an APMMonitoredProcessInfo rather than a MonitoredProcessInfo and is sent
			/// under its own name, APMStartMonitor.
			/// </summary>
			public async System.Threading.Tasks.Task APMStartMonitor(APMMonitoredProcessInfo processInfo, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_APMStartMonitor(processInfo, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_APMStartMonitor(APMMonitoredProcessInfo processInfo, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("APMStartMonitor", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.APMStartMonitor_args();
				args.ProcessInfo = processInfo;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Sends the userInfo string as the single field of ApmInit_args.
			/// </summary>
			public async System.Threading.Tasks.Task ApmInit(string userInfo, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_ApmInit(userInfo, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_ApmInit(string userInfo, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("ApmInit", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.ApmInit_args();
				args.UserInfo = userInfo;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Copies all eight string parameters one-to-one into ApmPostLog_args. Every field is a
			/// string, so two arguments swapped at the call site go undetected here.
			/// </summary>
			public async System.Threading.Tasks.Task ApmPostLog(string appId, string modulename, string logType, string bussiness, string subname, string errCode, string data, string extData, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_ApmPostLog(appId, modulename, logType, bussiness, subname, errCode, data, extData, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_ApmPostLog(string appId, string modulename, string logType, string bussiness, string subname, string errCode, string data, string extData, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("ApmPostLog", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.ApmPostLog_args();
				args.AppId = appId;
				args.Modulename = modulename;
				args.LogType = logType;
				args.Bussiness = bussiness;
				args.Subname = subname;
				args.ErrCode = errCode;
				args.Data = data;
				args.ExtData = extData;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Sends appId, modulename and data as three string fields.
			/// </summary>
			public async System.Threading.Tasks.Task ApmPostTcpRequestCount(string appId, string modulename, string data, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_ApmPostTcpRequestCount(appId, modulename, data, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_ApmPostTcpRequestCount(string appId, string modulename, string data, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("ApmPostTcpRequestCount", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.ApmPostTcpRequestCount_args();
				args.AppId = appId;
				args.Modulename = modulename;
				args.Data = data;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Sends the proxy settings as five fields: two ints for type and port and three
			/// strings for address, user name and password. They are copied as given, without any
			/// check of the port range or the type value.
			/// </summary>
			public async System.Threading.Tasks.Task SetHttpProxy(int iProxyType, string strProxyIp, int iProxyPort, string strUserName, string strPassword, System.Threading.CancellationToken cancellationToken = default)
			{
				await send_SetHttpProxy(iProxyType, strProxyIp, iProxyPort, strUserName, strPassword, cancellationToken);
			}

			public async System.Threading.Tasks.Task send_SetHttpProxy(int iProxyType, string strProxyIp, int iProxyPort, string strUserName, string strPassword, System.Threading.CancellationToken cancellationToken = default)
			{
				await OutputProtocol.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage("SetHttpProxy", Thrift.Protocol.Entities.TMessageType.Oneway, SeqId), cancellationToken);
				var args = new PerformanceMonitor.InternalStructs.SetHttpProxy_args();
				args.IProxyType = iProxyType;
				args.StrProxyIp = strProxyIp;
				args.IProxyPort = iProxyPort;
				args.StrUserName = strUserName;
				args.StrPassword = strPassword;
				await args.WriteAsync(OutputProtocol, cancellationToken);
				await OutputProtocol.WriteMessageEndAsync(cancellationToken);
				await OutputProtocol.Transport.FlushAsync(cancellationToken);
			}

			/// <summary>
			/// Explicit IDisposable implementation that forwards to the Dispose reachable on the
			/// client, so disposing through the interface and calling Dispose directly end in the
			/// same cleanup.
			/// </summary>
			void System.IDisposable.Dispose()
			{
				Dispose();
			}
		}

		public partial class AsyncProcessor : Thrift.Processor.ITAsyncProcessor
		{
			/// <summary>
			/// Service implementation that each handler calls once its args are decoded; the
			/// constructor sets it and it is never null afterwards.
			/// </summary>
			private readonly IAsync _iAsync;
			/// <summary>
			/// Optional; when it is null, handler errors go to the standard error stream instead.
			/// </summary>
			private readonly Microsoft.Extensions.Logging.ILogger<AsyncProcessor> _logger;

			/// <summary>
			/// Wires the dispatch table: after construction processMap_ holds 21 entries, one for
			/// each message name, each pointing at the handler that decodes that call's args.
			/// </summary>
			public AsyncProcessor(IAsync iAsync, Microsoft.Extensions.Logging.ILogger<AsyncProcessor> logger = null)
			{
				// Rejects a null implementation up front, so the handlers never need to check
				// _iAsync.
				_iAsync = iAsync ?? throw new System.ArgumentNullException(nameof(iAsync));
				_logger = logger;

				// These keys must match the names Client writes in its headers exactly, including
				// case, since the dictionary uses the default ordinal string comparison.
				processMap_["StartMonitor"] = StartMonitor_ProcessAsync;
				processMap_["StopMonitor"] = StopMonitor_ProcessAsync;
				processMap_["ShowMonitor"] = ShowMonitor_ProcessAsync;
				processMap_["NotifyEvent"] = NotifyEvent_ProcessAsync;
				processMap_["PostLog"] = PostLog_ProcessAsync;
				processMap_["PostAction"] = PostAction_ProcessAsync;
				processMap_["AddAttachMent"] = AddAttachMent_ProcessAsync;
				processMap_["AddAdditionalData"] = AddAdditionalData_ProcessAsync;
				processMap_["UpdateStatus"] = UpdateStatus_ProcessAsync;
				processMap_["StopMonitorPro"] = StopMonitorPro_ProcessAsync;
				processMap_["NotifyEventPro"] = NotifyEventPro_ProcessAsync;
				processMap_["PostLogPro"] = PostLogPro_ProcessAsync;
				processMap_["PostActionPro"] = PostActionPro_ProcessAsync;
				processMap_["AddAttachMentPro"] = AddAttachMentPro_ProcessAsync;
				processMap_["AddAdditionalDataPro"] = AddAdditionalDataPro_ProcessAsync;
				processMap_["UpdateStatusPro"] = UpdateStatusPro_ProcessAsync;
				processMap_["APMStartMonitor"] = APMStartMonitor_ProcessAsync;
				processMap_["ApmInit"] = ApmInit_ProcessAsync;
				processMap_["ApmPostLog"] = ApmPostLog_ProcessAsync;
				processMap_["ApmPostTcpRequestCount"] = ApmPostTcpRequestCount_ProcessAsync;
				processMap_["SetHttpProxy"] = SetHttpProxy_ProcessAsync;
			}

			/// <summary>
			/// Field initializers run before the constructor body, so the dictionary already exists
			/// when the constructor fills it; because it is protected, a derived class can add or
			/// replace entries after base construction.
			/// </summary>
			protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

			/// <summary>
			/// Convenience overload that processes one message with no cancellation.
			/// </summary>
			public async System.Threading.Tasks.Task<bool> ProcessAsync(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
			{
				return await ProcessAsync(iprot, oprot, System.Threading.CancellationToken.None);
			}

			/// <summary>
			/// Handles exactly one incoming message per call. It returns true when the message was
			/// dispatched or answered as unknown, and false only when an IOException ends the work;
			/// any other exception leaves this method for the caller to handle.
			/// </summary>
			public async System.Threading.Tasks.Task<bool> ProcessAsync(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
			{
				try
				{
					// Reads the header to get the method name and sequence id; the body is still
					// unread at this point.
					var msg = await iprot.ReadMessageBeginAsync(cancellationToken);

					// A missing name leaves fn null, which selects the unknown-method branch
					// below.
					processMap_.TryGetValue(msg.Name, out ProcessFunction fn);

					if (fn == null)
					{
						// The body of an unknown call must still be consumed, or the next
						// ReadMessageBeginAsync would start in the middle of this message's bytes.
						await Thrift.Protocol.Utilities.TProtocolUtil.SkipAsync(iprot, Thrift.Protocol.Entities.TType.Struct, cancellationToken);
						// Finishes consuming the request before any reply bytes are written.
						await iprot.ReadMessageEndAsync(cancellationToken);
						// Example: a header named "Foo" yields an UnknownMethod exception with the
						// text Invalid method name: 'Foo'.
						var x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
						// Unlike the one-way handlers, this branch writes back: an Exception-type
						// message that echoes the incoming name and SeqID so the sender can match
						// it.
						await oprot.WriteMessageBeginAsync(new Thrift.Protocol.Entities.TMessage(msg.Name, Thrift.Protocol.Entities.TMessageType.Exception, msg.SeqID), cancellationToken);
						await x.WriteAsync(oprot, cancellationToken);
						await oprot.WriteMessageEndAsync(cancellationToken);
						await oprot.Transport.FlushAsync(cancellationToken);
						// True keeps the caller's read loop going, since an unknown name is
						// treated as a recoverable protocol event and not as a broken connection.
						return true;
					}

					// The handler reads the args and the message end itself, so control returns
					// here only after the whole message has been consumed.
					await fn(msg.SeqID, iprot, oprot, cancellationToken);

				}
				catch (System.IO.IOException)
				{
					// False tells the caller that the transport can no longer be read from or
					// written to.
					return false;
				}

				return true;
			}

			/// <summary>
			/// Every handler follows the same order: decode the args, consume the message end, then
			/// call the implementation. Decoding happens outside the try, so a malformed body
			/// propagates to ProcessAsync instead of being logged.
			/// </summary>
			public async System.Threading.Tasks.Task StartMonitor_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
			{
				var args = new PerformanceMonitor.InternalStructs.StartMonitor_args();
				// Fills args from the message body read from iprot.
				await args.ReadAsync(iprot, cancellationToken);
				// Consumed before the implementation runs, so the input stream is already
				// positioned at the next message even if the implementation throws.
				await iprot.ReadMessageEndAsync(cancellationToken);
				try
				{
					await _iAsync.StartMonitor(args.ProcessInfo, cancellationToken);
				}
				catch (Thrift.Transport.TTransportException)
				{
					// Transport failures are rethrown instead of logged, so they leave the handler
					// and reach the code driving ProcessAsync.
					throw;
				}
				catch (System.Exception ex)
				{
					// Any other failure from the implementation is logged and then swallowed, and
					// because the call is one-way no error reply is written. Example: for an
					// exception with message "disk full" the text reads Error occurred in
					// SolneZo.PerformanceMonitor+AsyncProcessor: disk full; GetType() reports a
					// derived class's name if one is in use.
					var errorMessage = $"Error occurred in {GetType().FullName}: {ex.Message}";
					if (_logger != null)
					{
						// The exception is passed as a message-template argument, not as ILogger's
						// exception parameter, so it appears inside the formatted message and not
						// in the entry's exception slot.
						_logger.LogError("{Exception}, {Message}", ex, errorMessage);
					}
					else
					{
						// Fallback that keeps errors visible when no logger was supplied; only the
						// message text is written, without the stack trace.
						System.Console.Error.WriteLine(errorMessage);
					}
				}
			}

			/// <summary>
			/// Decodes the empty StopMonitor_args body before calling IAsync.StopMonitor; errors
			/// are handled the same way as in StartMonitor_ProcessAsync.
			/// </summary>
			public async System.Threading.Tasks.Task StopMonitor_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
			{
				var args = new PerformanceMonitor.InternalStructs.StopMonitor_args();
				await args.ReadAsync(iprot, cancellationToken);
				await iprot.ReadMessageEndAsync(cancellationToken);
				try
				{
					await _iAsync.StopMonitor(cancellationToken);
				}
				catch (Thrift.Transport.TTransportException)
				{
					throw;
				}
				catch (System.Exception ex)
				{
					var errorMessage = $"Error occurred in {GetType().FullName}: {ex.Message}";
					if (_logger != null)
					{
						_logger.LogError("{Exception}, {Message}", ex, errorMessage);
					}
					else
					{
						System.Console.Error.WriteLine(errorMessage);
					}
				}
			}

			/// <summary>
			/// Passes the decoded Show flag to IAsync.ShowMonitor, with the same read order and
			/// error handling as the other handlers.
			/// </summary>
			public async System.Threading.Tasks.Task ShowMonitor_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
			{
				var args = new PerformanceMonitor.InternalStructs.ShowMonitor_args();
				await args.ReadAsync(iprot, cancellationToken);
				await iprot.ReadMessageEndAsync(cancellationToken);
				try
				{
					await _iAsync.ShowMonitor(args.Show, cancellationToken);
				}
				catch (Thrift.Transport.TTransportException)
				{
					throw;
				}
				catch (System.Exception ex)
				{
					var errorMessage = $"Error occurred in {GetType().FullName}: {ex.Message}";
					if (_logger != null)
					{
						_logger.LogError("{Exception}, {Message}", ex, errorMessage);
					}
					else
					{
						System.Console.Error.WriteLine(errorMessage);
					}
				}
			}

			/// <summary>
			/// Passes EventName and TimeStamp from the decoded args; for the earlier example the
			/// implementation receives "Open" and 42.
			/// </summary>
			public async System.Threading.Tasks.Task NotifyEvent_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
			{
				var args = new PerformanceMonitor.InternalStructs.NotifyEvent_args();
				await args.ReadAsync(iprot, cancellationToken);
				await iprot.ReadMessageEndAsync(cancellationToken);
				try
				{
					await _iAsync.NotifyEvent(args.EventName, args.TimeStamp, cancellationToken);
				}
				catch (Thrift.Transport.TTransportException)
				{
					throw;
				}
				catch (System.Exception ex)
				{
					var errorMessage = $"Error occurred in {GetType().FullName}: {ex.Message}";
					if (_logger != null)
					{
						_logger.LogError("{Exception}, {Message}", ex, errorMessage);
					}
					else
					{
						System.Console.Error.WriteLine(errorMessage);
					}
				}
			}

			/// <summary>
			/// Decodes PostLog_args and forwards LogRecord and TimeStamp. A failure inside the
			/// implementation is only logged, and the next message can still be processed.
			/// </summary>
			public async System.Threading.Tasks.Task PostLog_ProcessAsync(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, System.Threading.CancellationToken cancellationToken)
			{
				var args = new PerformanceMonitor.InternalStructs.PostLog_args();
				await args.ReadAsync(iprot, cancellationToken);
				await iprot.ReadMessageEndAsync(cancellationToken);
				try
				{
					await _iAsync.PostLog(args.LogRecord, args.TimeStamp, cancellationToken);
				}
				catch (Thrift.Transport.TTransportException)
				{
					throw;
				}
				catch (System.Exception ex)
				{
					var errorMessage = $"Error occurred in {GetType().FullName}: {ex.Message}";
					if (_logger != null)
					{
						_logger.LogError("{Exception}, {Message}", ex, errorMessage);
					}
					else
					{
						System.Console.Error.WriteLine(errorMessage);
					}
				}
			}
		}
	}
}
