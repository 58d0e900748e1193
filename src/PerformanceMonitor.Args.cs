/*
 * Holds the argument records for several remote calls. Each record is a Thrift struct whose fields
 * are read from and written to a TProtocol stream by numeric field ID. Every record keeps private
 * backing fields plus an Isset flag set, and the property setters raise those flags. All other
 * members key off the flags: WriteAsync emits only flagged, non-null fields; ReadAsync assigns
 * through the properties, so each accepted field becomes flagged; DeepCopy, Equals, GetHashCode
 * and ToString treat an unflagged field as absent. APMStartMonitor_args nests an
 * APMMonitoredProcessInfo struct and hands its reading, writing, copying and equality to that
 * type.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Thrift.Protocol;
using Thrift.Protocol.Entities;
using Thrift.Protocol.Utilities;

namespace SolneZo
{
    public partial class PerformanceMonitor
    {
        #region Nested type: InternalStructs

        public partial class InternalStructs
        {
            #region Nested type: PostActionPro_args

            public partial class PostActionPro_args : TBase, TUnionBase
            {
                /// <summary>
                /// One flag per field, saying whether that field carries a value. In a new instance
                /// every flag is false. Only the property setters, or direct assignment to these
                /// public fields, change them, and nothing in this class clears a flag once it is
                /// raised.
                /// </summary>
                public struct Isset
                {
                    /// <summary>
                    /// Raised by the ActionRecord setter and by ReadAsync when field 1 arrives as a
                    /// string.
                    /// </summary>
                    public bool actionRecord;
                    /// <summary>
                    /// Needed because TimeStamp is a plain int: without it an absent value and an
                    /// explicit 0 would look the same.
                    /// </summary>
                    public bool timeStamp;
                    public bool productName;
                }

                /// <summary>
                /// A public struct field, so callers can assign a flag directly. For example,
                /// setting __isset.productName to false makes WriteAsync, Equals, GetHashCode and
                /// ToString ignore ProductName, even though its backing value is still there.
                /// </summary>
                public Isset __isset;

                /// <summary>
                /// Backing store for field 1. It is read directly only through the property below,
                /// so the flag and the value stay in step whenever the setter is used.
                /// </summary>
                private string _actionRecord;

                /// <summary>
                /// Setting this, even to null, marks field 1 present. WriteAsync still leaves it
                /// out while it is null, so a flagged null never reaches the wire.
                /// </summary>
                public string ActionRecord
                {
                    get
                    {
                        return _actionRecord;
                    }
                    set
                    {
                        // The flag is raised before the value is stored. Both happen in the same
                        // setter, so an assignment never leaves one done without the other.
                        __isset.actionRecord = true;
                        this._actionRecord = value;
                    }
                }

                /// <summary>
                /// Defaults to 0, so reading TimeStamp on a fresh record returns 0 even though the
                /// field is absent. Check __isset.timeStamp to tell the two apart.
                /// </summary>
                private int _timeStamp;

                /// <summary>
                /// Sent as a 32-bit Thrift I32 under ID 2. Being a value type it has no null check,
                /// so once flagged it is always written, copied and hashed.
                /// </summary>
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

                /// <summary>
                /// Backing store for field 3, a string.
                /// </summary>
                private string _productName;

                /// <summary>
                /// Same rule as ActionRecord: any assignment, including null, raises the flag, but
                /// a null value is treated as absent by WriteAsync, GetHashCode and ToString.
                /// </summary>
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

                /// <summary>
                /// Leaves every flag false and every backing field at its default (null strings, 0
                /// for TimeStamp). A record written straight away serializes as an empty struct.
                /// </summary>
                public PostActionPro_args()
                {
                }

                /// <summary>
                /// Builds a new record field by field. Strings are shared by reference, which is
                /// enough because .NET strings are immutable. Each flag is copied after its value,
                /// so the copy matches the source's presence exactly. A source field that is
                /// unflagged keeps the copy's default value, even if the source still has an old
                /// backing value.
                /// </summary>
                public PostActionPro_args DeepCopy()
                {
                    var tmp918 = new PostActionPro_args();
                    // Copies through the setter only when the source value is present and
                    // non-null. Assigning a null would still raise the flag, but the next line
                    // settles the flag either way.
                    if ((ActionRecord != null) && __isset.actionRecord)
                    {
                        tmp918.ActionRecord = this.ActionRecord;
                    }
                    // Overwrites whatever the setter did. A source that is flagged but null
                    // therefore gives a copy that is also flagged and null, and Equals reports the
                    // two as equal.
                    tmp918.__isset.actionRecord = this.__isset.actionRecord;
                    // No null test is needed for an int. A flagged TimeStamp, even 0, is always
                    // carried across.
                    if (__isset.timeStamp)
                    {
                        tmp918.TimeStamp = this.TimeStamp;
                    }
                    tmp918.__isset.timeStamp = this.__isset.timeStamp;
                    if ((ProductName != null) && __isset.productName)
                    {
                        tmp918.ProductName = this.ProductName;
                    }
                    tmp918.__isset.productName = this.__isset.productName;
                    return tmp918;
                }

                /// <summary>
                /// Fills this record from the next struct on the stream. It reads field headers
                /// until the Stop marker and dispatches on each field ID, assigning through the
                /// properties so each accepted field gets its flag. Known IDs with the wrong wire
                /// type are skipped, and so are unknown IDs. Fields that never arrive keep their
                /// earlier values and flags, so reading into a used instance merges rather than
                /// resets. An ID that appears twice ends with the later value.
                /// </summary>
                public async global::System.Threading.Tasks.Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
                {
                    // Counts one more nesting level on the protocol against its depth limit. The
                    // finally block undoes it even when a read throws or the token cancels, so the
                    // protocol's counter stays balanced for later calls.
                    iprot.IncrementRecursionDepth();
                    try
                    {
                        // Declared outside the loop and reassigned on every pass. Only its Type
                        // and ID are consulted.
                        TField field;
                        await iprot.ReadStructBeginAsync(cancellationToken);
                        while (true)
                        {
                            // Each pass consumes exactly one field header. The loop has no other
                            // exit, so a stream that never sends Stop ends only through an
                            // exception or cancellation from the protocol.
                            field = await iprot.ReadFieldBeginAsync(cancellationToken);
                            // The Stop type marks the end of the struct and is followed by no
                            // field value, so the loop exits before the switch.
                            if (field.Type == TType.Stop)
                            {
                                break;
                            }
                            // Dispatch is by numeric ID only. Field names on the wire are not
                            // consulted, which is why the IDs here must agree with the writer's.
                            switch (field.ID)
                            {
                                case 1:
                                    // Field 1 is accepted only as a String. Any other type is
                                    // consumed and discarded so the stream stays aligned on the
                                    // next header, and ActionRecord stays unflagged.
                                    if (field.Type == TType.String)
                                    {
                                        string tmp919 = await iprot.ReadStringAsync(cancellationToken);
                                        // Assigning through the property is what raises
                                        // __isset.actionRecord. Writing to _actionRecord directly
                                        // would leave the field looking absent to WriteAsync and
                                        // Equals.
                                        ActionRecord = tmp919;
                                    }
                                    else
                                    {
                                        // The Thrift skip helper reads and throws away one value
                                        // of the given type, including any nested content, so the
                                        // next ReadFieldBeginAsync starts on a real header.
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 2:
                                    // Field 2 must arrive as I32. A value sent as another type,
                                    // even another integer width, is skipped rather than
                                    // converted.
                                    if (field.Type == TType.I32)
                                    {
                                        int tmp920 = await iprot.ReadI32Async(cancellationToken);
                                        // Assigning 0 here still raises the flag, so an explicit
                                        // zero from the peer is kept as present.
                                        TimeStamp = tmp920;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 3:
                                    // Field 3 follows the same string-or-skip rule as field 1.
                                    if (field.Type == TType.String)
                                    {
                                        string tmp921 = await iprot.ReadStringAsync(cancellationToken);
                                        ProductName = tmp921;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                // Unknown IDs are consumed whole. A peer that adds fields can
                                // still be read by this record, and the extra values are lost
                                // rather than stored.
                                default:
                                    await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    break;
                            }

                            // Runs after every branch, including skips, so each
                            // ReadFieldBeginAsync is paired with an end call before the next
                            // header is read.
                            await iprot.ReadFieldEndAsync(cancellationToken);
                        }

                        // Only reached after Stop. An exception above bypasses it and leaves the
                        // stream mid-struct, and the caller must discard the stream or reposition
                        // it.
                        await iprot.ReadStructEndAsync(cancellationToken);
                    }
                    finally
                    {
                        // Restores the depth counter raised at the start of the method, on success
                        // and failure alike.
                        iprot.DecrementRecursionDepth();
                    }
                }

                /// <summary>
                /// Serializes the record as a struct named after the class. Fields go out in ID
                /// order 1 to 3, each only when flagged (and, for strings, non-null), followed by
                /// the Stop marker. A record with nothing set still writes a valid empty struct.
                /// The same calls on the reading side must match this order of begin, fields, stop
                /// and end.
                /// </summary>
                public async global::System.Threading.Tasks.Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
                {
                    // Paired with the decrement in finally, as in ReadAsync, so a failed write
                    // does not leave the protocol's depth count raised.
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var tmp922 = new TStruct("PostActionPro_args");
                        await oprot.WriteStructBeginAsync(tmp922, cancellationToken);
                        // One TField instance serves every field: Name, Type and ID are
                        // overwritten before each WriteFieldBeginAsync, so all three must be set
                        // in every branch.
                        var tmp923 = new TField();
                        // A flagged null is left out instead of being written. A peer reading the
                        // result sees field 1 as absent, not as an empty string.
                        if ((ActionRecord != null) && __isset.actionRecord)
                        {
                            tmp923.Name = "actionRecord";
                            tmp923.Type = TType.String;
                            // The ID and Type must match the case 1 branch of ReadAsync, or a
                            // round trip would skip this value.
                            tmp923.ID = 1;
                            await oprot.WriteFieldBeginAsync(tmp923, cancellationToken);
                            await oprot.WriteStringAsync(ActionRecord, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Only the flag is tested, because an int cannot be null. An explicitly
                        // set 0 is written, while an unset TimeStamp is not.
                        if (__isset.timeStamp)
                        {
                            tmp923.Name = "timeStamp";
                            // Declared as I32, and ReadAsync accepts field 2 only with that type.
                            tmp923.Type = TType.I32;
                            tmp923.ID = 2;
                            await oprot.WriteFieldBeginAsync(tmp923, cancellationToken);
                            await oprot.WriteI32Async(TimeStamp, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Same presence rule as field 1, for ID 3.
                        if ((ProductName != null) && __isset.productName)
                        {
                            tmp923.Name = "productName";
                            tmp923.Type = TType.String;
                            tmp923.ID = 3;
                            await oprot.WriteFieldBeginAsync(tmp923, cancellationToken);
                            await oprot.WriteStringAsync(ProductName, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // The Stop marker lets a reader's field loop end. Without it, ReadAsync on
                        // the other side would treat whatever bytes follow as another field
                        // header.
                        await oprot.WriteFieldStopAsync(cancellationToken);
                        await oprot.WriteStructEndAsync(cancellationToken);
                    }
                    finally
                    {
                        oprot.DecrementRecursionDepth();
                    }
                }

                /// <summary>
                /// Two records are equal when every field has the same flag on both sides and,
                /// where flagged, Object.Equals agrees on the values. Unflagged fields are ignored
                /// even if their backing values differ. For example, two records with only
                /// TimeStamp = 5 flagged are equal whatever strings sit in their other backing
                /// fields. A null or differently typed argument fails the pattern and yields false.
                /// </summary>
                public override bool Equals(object that)
                {
                    // The type pattern rejects null as well as other types, so other is non-null
                    // past this point.
                    if (that is not PostActionPro_args other)
                    {
                        return false;
                    }
                    // A shortcut for the same instance. The field comparison below would reach the
                    // same answer, only more slowly.
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    // Each clause first requires matching flags, then compares values only when
                    // flagged. String comparison is ordinal and case-sensitive, and a flagged null
                    // equals only another flagged null. The && chain stops at the first field that
                    // differs.
                    return ((__isset.actionRecord == other.__isset.actionRecord) && ((!__isset.actionRecord) || (global::System.Object.Equals(ActionRecord, other.ActionRecord))))
                        && ((__isset.timeStamp == other.__isset.timeStamp) && ((!__isset.timeStamp) || (global::System.Object.Equals(TimeStamp, other.TimeStamp))))
                        && ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (global::System.Object.Equals(ProductName, other.ProductName))));
                }

                /// <summary>
                /// Starts from 157. For each present field, in ID order, it multiplies by 397 and
                /// adds that field's hash, inside unchecked so overflow wraps instead of throwing.
                /// With only TimeStamp = 5 set: 157 × 397 = 62329, and adding 5 (an int hashes to
                /// itself) gives 62334. A record with nothing set hashes to 157. String hashes are
                /// randomized per process in .NET Core, so results are not stable across runs.
                /// </summary>
                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        // Skips a flagged null, which keeps this consistent with Equals: two
                        // records that both flag a null ActionRecord are equal and fold the same
                        // terms here.
                        if ((ActionRecord != null) && __isset.actionRecord)
                        {
                            hashcode = (hashcode * 397) + ActionRecord.GetHashCode();
                        }
                        if (__isset.timeStamp)
                        {
                            // Adds the raw int, so records that differ only in TimeStamp differ by
                            // exactly that amount in the final hash.
                            hashcode = (hashcode * 397) + TimeStamp.GetHashCode();
                        }
                        if ((ProductName != null) && __isset.productName)
                        {
                            hashcode = (hashcode * 397) + ProductName.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                /// <summary>
                /// Builds text such as PostActionPro_args(TimeStamp: 5, ProductName: …). It lists
                /// only flagged, non-null fields in ID order, and gives PostActionPro_args() when
                /// none are present.
                /// </summary>
                public override string ToString()
                {
                    var __sb = new StringBuilder("PostActionPro_args(");
                    // Counts fields appended so far. The post-increment test puts ", " before
                    // every field except the first: the first present field sees 0, gets no comma
                    // and leaves 1; the next sees 1 and gets a comma.
                    int tmp140 = 0;
                    if ((ActionRecord != null) && __isset.actionRecord)
                    {
                        if (0 < tmp140++) { __sb.Append(", "); }
                        __sb.Append("ActionRecord: ");
                        // Appends into the same builder through a Thrift ToString extension taking
                        // a StringBuilder, instead of building a separate string.
                        ActionRecord.ToString(__sb);
                    }
                    if (__isset.timeStamp)
                    {
                        if (0 < tmp140++) { __sb.Append(", "); }
                        __sb.Append("TimeStamp: ");
                        // The int's text goes through the same builder-appending extension as the
                        // strings.
                        TimeStamp.ToString(__sb);
                    }
                    if ((ProductName != null) && __isset.productName)
                    {
                        if (0 < tmp140++) { __sb.Append(", "); }
                        __sb.Append("ProductName: ");
                        ProductName.ToString(__sb);
                    }
                    // The closing parenthesis is always added, so even an empty record yields
                    // balanced text.
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion

            #region Nested type: AddAttachMentPro_args

            /// <summary>
            /// Argument record with a file path string (ID 1), a ForceUpload boolean (ID 2) and a
            /// product name string (ID 3). It follows the same flag rules as PostActionPro_args:
            /// setters raise flags, and absent or null fields are left out of writing, hashing and
            /// text.
            /// </summary>
            public class AddAttachMentPro_args : TBase, TUnionBase
            {
                /// <summary>
                /// One presence flag per field. The forceUpload flag matters most, because the bool
                /// behind it cannot show absence on its own.
                /// </summary>
                public struct Isset
                {
                    public bool filePath;
                    public bool forceUpload;
                    public bool productName;
                }

                /// <summary>
                /// Public and mutable. Clearing a flag makes the matching field absent to every
                /// member below without resetting its value.
                /// </summary>
                public Isset __isset;

                /// <summary>
                /// Backing store for field 1. Only the path text is held here; nothing in this
                /// record touches the file itself.
                /// </summary>
                private string _filePath;

                /// <summary>
                /// Any assignment raises __isset.filePath, but a null path is still omitted when
                /// writing.
                /// </summary>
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

                /// <summary>
                /// Defaults to false, so only __isset.forceUpload distinguishes an explicit false
                /// from a field that was never set.
                /// </summary>
                private bool _forceUpload;

                /// <summary>
                /// Sent as a Thrift Bool with ID 2. Once flagged it is always written, including
                /// when false.
                /// </summary>
                public bool ForceUpload
                {
                    get
                    {
                        return _forceUpload;
                    }
                    set
                    {
                        __isset.forceUpload = true;
                        this._forceUpload = value;
                    }
                }

                /// <summary>
                /// Backing store for field 3, the product name string.
                /// </summary>
                private string _productName;

                /// <summary>
                /// Same rule as FilePath: assignment flags it, and null counts as absent
                /// downstream.
                /// </summary>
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

                /// <summary>
                /// Starts with all three flags false, FilePath and ProductName null, and
                /// ForceUpload false.
                /// </summary>
                public AddAttachMentPro_args()
                {
                }

                /// <summary>
                /// Copies each present field into a fresh record, then copies each flag so the
                /// copy's presence matches the source exactly. Strings are shared, which is enough
                /// since they cannot change.
                /// </summary>
                public AddAttachMentPro_args DeepCopy()
                {
                    var tmp141 = new AddAttachMentPro_args();
                    // A null or unflagged path is not passed to the setter. The flag assignment
                    // below still records whatever the source had.
                    if ((FilePath != null) && __isset.filePath)
                    {
                        tmp141.FilePath = this.FilePath;
                    }
                    tmp141.__isset.filePath = this.__isset.filePath;
                    // A bool needs only the flag check. A flagged false is copied and stays
                    // present in the copy.
                    if (__isset.forceUpload)
                    {
                        tmp141.ForceUpload = this.ForceUpload;
                    }
                    // Copying the flag after the value also covers a source where the flag was
                    // cleared by hand while the bool kept an old value; the copy then keeps its
                    // default false.
                    tmp141.__isset.forceUpload = this.__isset.forceUpload;
                    if ((ProductName != null) && __isset.productName)
                    {
                        tmp141.ProductName = this.ProductName;
                    }
                    tmp141.__isset.productName = this.__isset.productName;
                    return tmp141;
                }

                /// <summary>
                /// Reads one struct into this record by looping over field headers until Stop. IDs
                /// 1 and 3 are taken only as strings and ID 2 only as Bool. Mismatched types and
                /// unknown IDs are skipped, and fields that do not arrive keep their earlier values
                /// and flags.
                /// </summary>
                public async global::System.Threading.Tasks.Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
                {
                    // Nesting depth is counted on the protocol and restored in finally, as in the
                    // other records.
                    iprot.IncrementRecursionDepth();
                    try
                    {
                        TField field;
                        await iprot.ReadStructBeginAsync(cancellationToken);
                        while (true)
                        {
                            field = await iprot.ReadFieldBeginAsync(cancellationToken);
                            // The Stop header ends the struct. No value follows it, so nothing
                            // more is read in this pass.
                            if (field.Type == TType.Stop)
                            {
                                break;
                            }
                            switch (field.ID)
                            {
                                case 1:
                                    // A path sent as anything but String is discarded, and
                                    // FilePath stays as it was.
                                    if (field.Type == TType.String)
                                    {
                                        string tmp142 = await iprot.ReadStringAsync(cancellationToken);
                                        FilePath = tmp142;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 2:
                                    // Field 2 is accepted only as a Thrift Bool. An integer 0 or 1
                                    // sent in its place is skipped, not converted.
                                    if (field.Type == TType.Bool)
                                    {
                                        bool tmp143 = await iprot.ReadBoolAsync(cancellationToken);
                                        // Going through the property raises the flag, so a
                                        // received false counts as present.
                                        ForceUpload = tmp143;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 3:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp144 = await iprot.ReadStringAsync(cancellationToken);
                                        ProductName = tmp144;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                // Unknown IDs are consumed in full by the skip helper so the next
                                // header is read from the right place.
                                default:
                                    await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    break;
                            }

                            // Called after every branch so each field's begin and end stay paired
                            // on the protocol.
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
                /// Writes the struct header, then fields 1 to 3 in ID order when present, then Stop
                /// and the struct end. One TField object is reused, with its three properties
                /// overwritten for each field.
                /// </summary>
                public async global::System.Threading.Tasks.Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
                {
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var tmp145 = new TStruct("AddAttachMentPro_args");
                        await oprot.WriteStructBeginAsync(tmp145, cancellationToken);
                        var tmp146 = new TField();
                        // A flagged but null path is omitted, so the peer sees field 1 as absent.
                        if ((FilePath != null) && __isset.filePath)
                        {
                            tmp146.Name = "filePath";
                            tmp146.Type = TType.String;
                            tmp146.ID = 1;
                            await oprot.WriteFieldBeginAsync(tmp146, cancellationToken);
                            await oprot.WriteStringAsync(FilePath, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Only the flag decides here. A flagged false is sent, and an unflagged
                        // value is not, whatever the backing bool holds.
                        if (__isset.forceUpload)
                        {
                            tmp146.Name = "forceUpload";
                            // Must stay Bool to match the type check in ReadAsync's case 2.
                            tmp146.Type = TType.Bool;
                            tmp146.ID = 2;
                            await oprot.WriteFieldBeginAsync(tmp146, cancellationToken);
                            await oprot.WriteBoolAsync(ForceUpload, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Product name follows the same present-and-non-null rule, under ID 3.
                        if ((ProductName != null) && __isset.productName)
                        {
                            tmp146.Name = "productName";
                            tmp146.Type = TType.String;
                            tmp146.ID = 3;
                            await oprot.WriteFieldBeginAsync(tmp146, cancellationToken);
                            await oprot.WriteStringAsync(ProductName, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Terminates the field list so a reader's loop stops here.
                        await oprot.WriteFieldStopAsync(cancellationToken);
                        await oprot.WriteStructEndAsync(cancellationToken);
                    }
                    finally
                    {
                        oprot.DecrementRecursionDepth();
                    }
                }

                /// <summary>
                /// Equal when each field's flag matches on both sides and flagged values are equal:
                /// strings by ordinal comparison, ForceUpload by value. Unflagged fields are
                /// ignored. A null or differently typed argument gives false.
                /// </summary>
                public override bool Equals(object that)
                {
                    if (that is not AddAttachMentPro_args other)
                    {
                        return false;
                    }
                    // Same-instance shortcut. The result would be the same without it.
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    // Flags are compared before values, so a record with ForceUpload explicitly
                    // false differs from one that never set it.
                    return ((__isset.filePath == other.__isset.filePath) && ((!__isset.filePath) || (global::System.Object.Equals(FilePath, other.FilePath))))
                        && ((__isset.forceUpload == other.__isset.forceUpload) && ((!__isset.forceUpload) || (global::System.Object.Equals(ForceUpload, other.ForceUpload))))
                        && ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (global::System.Object.Equals(ProductName, other.ProductName))));
                }

                /// <summary>
                /// Seed 157, then for each present field multiply by 397 and add its hash, with
                /// overflow wrapping. With only ForceUpload flagged: true hashes to 1, giving 62329
                /// + 1 = 62330; false hashes to 0, giving 62329. A record with nothing set gives
                /// 157.
                /// </summary>
                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        // A null path is skipped, matching Equals, where two flagged nulls are
                        // equal.
                        if ((FilePath != null) && __isset.filePath)
                        {
                            hashcode = (hashcode * 397) + FilePath.GetHashCode();
                        }
                        if (__isset.forceUpload)
                        {
                            hashcode = (hashcode * 397) + ForceUpload.GetHashCode();
                        }
                        if ((ProductName != null) && __isset.productName)
                        {
                            hashcode = (hashcode * 397) + ProductName.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                /// <summary>
                /// Lists present fields as "Name: value" pairs in ID order inside
                /// AddAttachMentPro_args( … ), with commas only between entries.
                /// </summary>
                public override string ToString()
                {
                    var __sb = new StringBuilder("AddAttachMentPro_args(");
                    // Entry counter. A comma is added only when it was already above zero before
                    // the increment.
                    int tmp147 = 0;
                    if ((FilePath != null) && __isset.filePath)
                    {
                        if (0 < tmp147++) { __sb.Append(", "); }
                        __sb.Append("FilePath: ");
                        FilePath.ToString(__sb);
                    }
                    if (__isset.forceUpload)
                    {
                        if (0 < tmp147++) { __sb.Append(", "); }
                        __sb.Append("ForceUpload: ");
                        // A flagged false is shown as well, since presence, not truth, decides
                        // inclusion.
                        ForceUpload.ToString(__sb);
                    }
                    if ((ProductName != null) && __isset.productName)
                    {
                        if (0 < tmp147++) { __sb.Append(", "); }
                        __sb.Append("ProductName: ");
                        ProductName.ToString(__sb);
                    }
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion

            #region Nested type: AddAdditionalDataPro_args

            /// <summary>
            /// Argument record carrying three strings: a key name (ID 1), a value (ID 2) and a
            /// product name (ID 3). Presence follows the same flag rules as the records above.
            /// </summary>
            public class AddAdditionalDataPro_args : TBase, TUnionBase
            {
                /// <summary>
                /// Presence flags. The one named value shares its name with the setter keyword,
                /// which the Value property setter below relies on telling apart.
                /// </summary>
                public struct Isset
                {
                    public bool keyName;
                    public bool value;
                    public bool productName;
                }

                /// <summary>
                /// Public, so a flag can be cleared directly to drop a field from writing,
                /// equality, hashing and text.
                /// </summary>
                public Isset __isset;

                /// <summary>
                /// Backing store for field 1.
                /// </summary>
                private string _keyName;

                /// <summary>
                /// Any assignment flags field 1. A null key is still omitted on the wire.
                /// </summary>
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

                /// <summary>
                /// Backing store for field 2.
                /// </summary>
                private string _value;

                /// <summary>
                /// Holds the string sent as field 2. Like the other strings, it is treated as
                /// absent when null even if flagged.
                /// </summary>
                public string Value
                {
                    get
                    {
                        return _value;
                    }
                    set
                    {
                        // Here __isset.value is the flag field of the Isset struct, while the bare
                        // value on the next line is the setter's implicit parameter, not that
                        // flag.
                        __isset.value = true;
                        this._value = value;
                    }
                }

                /// <summary>
                /// Backing store for field 3.
                /// </summary>
                private string _productName;

                /// <summary>
                /// Same flag-on-assignment rule as the other properties.
                /// </summary>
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

                /// <summary>
                /// All three strings start null and unflagged, so a fresh record writes an empty
                /// struct.
                /// </summary>
                public AddAdditionalDataPro_args()
                {
                }

                /// <summary>
                /// Copies each present, non-null string into a new record, then copies every flag
                /// so presence matches the source, including a flagged null.
                /// </summary>
                public AddAdditionalDataPro_args DeepCopy()
                {
                    var tmp148 = new AddAdditionalDataPro_args();
                    if ((KeyName != null) && __isset.keyName)
                    {
                        tmp148.KeyName = this.KeyName;
                    }
                    tmp148.__isset.keyName = this.__isset.keyName;
                    // Only a present, non-null Value is passed through the setter.
                    if ((Value != null) && __isset.value)
                    {
                        tmp148.Value = this.Value;
                    }
                    // Settles the flag regardless of the branch above.
                    tmp148.__isset.value = this.__isset.value;
                    if ((ProductName != null) && __isset.productName)
                    {
                        tmp148.ProductName = this.ProductName;
                    }
                    tmp148.__isset.productName = this.__isset.productName;
                    return tmp148;
                }

                /// <summary>
                /// Reads field headers until Stop. IDs 1, 2 and 3 are accepted as strings and
                /// assigned through their properties, which raises their flags. Other types under
                /// those IDs, and any other ID, are skipped. Missing fields keep prior state, and a
                /// repeated ID keeps the last value.
                /// </summary>
                public async global::System.Threading.Tasks.Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
                {
                    // Depth counting, restored in finally even on failure.
                    iprot.IncrementRecursionDepth();
                    try
                    {
                        TField field;
                        await iprot.ReadStructBeginAsync(cancellationToken);
                        while (true)
                        {
                            field = await iprot.ReadFieldBeginAsync(cancellationToken);
                            // Stop ends the loop. It carries no value to read.
                            if (field.Type == TType.Stop)
                            {
                                break;
                            }
                            switch (field.ID)
                            {
                                case 1:
                                    // Field 1 must be a String, or it is skipped.
                                    if (field.Type == TType.String)
                                    {
                                        string tmp149 = await iprot.ReadStringAsync(cancellationToken);
                                        KeyName = tmp149;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 2:
                                    // Field 2 must be a String, or it is skipped and Value keeps
                                    // what it held.
                                    if (field.Type == TType.String)
                                    {
                                        string tmp150 = await iprot.ReadStringAsync(cancellationToken);
                                        Value = tmp150;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 3:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp151 = await iprot.ReadStringAsync(cancellationToken);
                                        ProductName = tmp151;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                // Unknown IDs are skipped whole so the stream stays aligned.
                                default:
                                    await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    break;
                            }

                            // Ends each field frame, whichever branch ran.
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
                /// Writes the struct header, then KeyName, Value and ProductName as fields 1 to 3
                /// when each is flagged and non-null, then Stop and the struct end. The shared
                /// TField is refilled for each field.
                /// </summary>
                public async global::System.Threading.Tasks.Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
                {
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var tmp152 = new TStruct("AddAdditionalDataPro_args");
                        await oprot.WriteStructBeginAsync(tmp152, cancellationToken);
                        var tmp153 = new TField();
                        // A null key is left out even when flagged.
                        if ((KeyName != null) && __isset.keyName)
                        {
                            tmp153.Name = "keyName";
                            tmp153.Type = TType.String;
                            tmp153.ID = 1;
                            await oprot.WriteFieldBeginAsync(tmp153, cancellationToken);
                            await oprot.WriteStringAsync(KeyName, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Field 2's name on the wire is "value", and its ID and type must match
                        // ReadAsync's case 2.
                        if ((Value != null) && __isset.value)
                        {
                            tmp153.Name = "value";
                            tmp153.Type = TType.String;
                            tmp153.ID = 2;
                            await oprot.WriteFieldBeginAsync(tmp153, cancellationToken);
                            await oprot.WriteStringAsync(Value, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Field 3 follows the same rule.
                        if ((ProductName != null) && __isset.productName)
                        {
                            tmp153.Name = "productName";
                            tmp153.Type = TType.String;
                            tmp153.ID = 3;
                            await oprot.WriteFieldBeginAsync(tmp153, cancellationToken);
                            await oprot.WriteStringAsync(ProductName, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Stop marker closing the field list.
                        await oprot.WriteFieldStopAsync(cancellationToken);
                        await oprot.WriteStructEndAsync(cancellationToken);
                    }
                    finally
                    {
                        oprot.DecrementRecursionDepth();
                    }
                }

                /// <summary>
                /// Equal when the three flags match pairwise and every flagged string matches
                /// ordinally. Unflagged strings are ignored. Null or another type gives false.
                /// </summary>
                public override bool Equals(object that)
                {
                    if (that is not AddAdditionalDataPro_args other)
                    {
                        return false;
                    }
                    // Same-instance shortcut.
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    // Short-circuits at the first field whose flag or value differs.
                    return ((__isset.keyName == other.__isset.keyName) && ((!__isset.keyName) || (global::System.Object.Equals(KeyName, other.KeyName))))
                        && ((__isset.value == other.__isset.value) && ((!__isset.value) || (global::System.Object.Equals(Value, other.Value))))
                        && ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (global::System.Object.Equals(ProductName, other.ProductName))));
                }

                /// <summary>
                /// Folds present fields in ID order: seed 157, then ×397 plus each hash, wrapping
                /// on overflow. With KeyName k and Value v set and ProductName absent: (157 × 397 +
                /// h(k)) × 397 + h(v) = 24744613 + 397·h(k) + h(v), taken modulo the int range.
                /// Swapping the two strings between KeyName and Value therefore generally changes
                /// the hash.
                /// </summary>
                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        // A flagged null key contributes nothing, consistent with Equals treating
                        // two flagged nulls as equal.
                        if ((KeyName != null) && __isset.keyName)
                        {
                            hashcode = (hashcode * 397) + KeyName.GetHashCode();
                        }
                        if ((Value != null) && __isset.value)
                        {
                            hashcode = (hashcode * 397) + Value.GetHashCode();
                        }
                        if ((ProductName != null) && __isset.productName)
                        {
                            hashcode = (hashcode * 397) + ProductName.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                /// <summary>
                /// Lists present fields in ID order inside AddAdditionalDataPro_args( … ),
                /// separated by commas.
                /// </summary>
                public override string ToString()
                {
                    var __sb = new StringBuilder("AddAdditionalDataPro_args(");
                    // Counts entries so the separator goes only between them.
                    int tmp154 = 0;
                    if ((KeyName != null) && __isset.keyName)
                    {
                        if (0 < tmp154++) { __sb.Append(", "); }
                        __sb.Append("KeyName: ");
                        KeyName.ToString(__sb);
                    }
                    if ((Value != null) && __isset.value)
                    {
                        if (0 < tmp154++) { __sb.Append(", "); }
                        __sb.Append("Value: ");
                        // Appends through the builder-taking ToString extension, like the other
                        // entries.
                        Value.ToString(__sb);
                    }
                    if ((ProductName != null) && __isset.productName)
                    {
                        if (0 < tmp154++) { __sb.Append(", "); }
                        __sb.Append("ProductName: ");
                        ProductName.ToString(__sb);
                    }
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion

            #region Nested type: UpdateStatusPro_args

            /// <summary>
            /// Argument record with four strings: status key (ID 1), value (ID 2), context (ID 3)
            /// and product name (ID 4). ProductName is ID 4 here rather than 3 as in the three
            /// records above. A peer sending a product name under ID 3 would have it read into
            /// Context instead.
            /// </summary>
            public class UpdateStatusPro_args : TBase, TUnionBase
            {
                /// <summary>
                /// Four presence flags, one per field, raised only by the setters.
                /// </summary>
                public struct Isset
                {
                    public bool statusKey;
                    public bool value;
                    public bool context;
                    public bool productName;
                }

                /// <summary>
                /// Public. Clearing a flag drops the field from writing, equality, hashing and
                /// text.
                /// </summary>
                public Isset __isset;

                /// <summary>
                /// Backing store for field 1.
                /// </summary>
                private string _statusKey;

                /// <summary>
                /// Assignment flags field 1, and null is treated as absent downstream.
                /// </summary>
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

                /// <summary>
                /// Backing store for field 2.
                /// </summary>
                private string _value;

                public string Value
                {
                    get
                    {
                        return _value;
                    }
                    set
                    {
                        // The flag named value is a struct field, while the value on the next line
                        // is the setter parameter.
                        __isset.value = true;
                        this._value = value;
                    }
                }

                /// <summary>
                /// Backing store for field 3.
                /// </summary>
                private string _context;

                /// <summary>
                /// Context travels as field 3, a string, under the same flag rules.
                /// </summary>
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

                /// <summary>
                /// Backing store for field 4.
                /// </summary>
                private string _productName;

                /// <summary>
                /// Sent under ID 4 in this record.
                /// </summary>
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

                /// <summary>
                /// All four strings start null and unflagged.
                /// </summary>
                public UpdateStatusPro_args()
                {
                }

                /// <summary>
                /// Copies each present, non-null string through its setter, then sets each flag
                /// from the source. The copy therefore reports the same presence, even for a
                /// flagged null or a flag cleared by hand.
                /// </summary>
                public UpdateStatusPro_args DeepCopy()
                {
                    var tmp155 = new UpdateStatusPro_args();
                    if ((StatusKey != null) && __isset.statusKey)
                    {
                        tmp155.StatusKey = this.StatusKey;
                    }
                    tmp155.__isset.statusKey = this.__isset.statusKey;
                    if ((Value != null) && __isset.value)
                    {
                        tmp155.Value = this.Value;
                    }
                    tmp155.__isset.value = this.__isset.value;
                    // Context is copied only when present and non-null, and its flag is settled
                    // right after.
                    if ((Context != null) && __isset.context)
                    {
                        tmp155.Context = this.Context;
                    }
                    tmp155.__isset.context = this.__isset.context;
                    if ((ProductName != null) && __isset.productName)
                    {
                        tmp155.ProductName = this.ProductName;
                    }
                    tmp155.__isset.productName = this.__isset.productName;
                    return tmp155;
                }

                /// <summary>
                /// Reads headers until Stop and accepts IDs 1 to 4 only as strings, assigning
                /// through the properties. Wrong types and unknown IDs are skipped. Unsent fields
                /// keep their state, and a repeated ID leaves the last value.
                /// </summary>
                public async global::System.Threading.Tasks.Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
                {
                    // Depth counting, paired with the decrement in finally.
                    iprot.IncrementRecursionDepth();
                    try
                    {
                        TField field;
                        await iprot.ReadStructBeginAsync(cancellationToken);
                        while (true)
                        {
                            field = await iprot.ReadFieldBeginAsync(cancellationToken);
                            // Stop ends the struct. No value is read for it.
                            if (field.Type == TType.Stop)
                            {
                                break;
                            }
                            switch (field.ID)
                            {
                                case 1:
                                    // Status key must arrive as a String. Any other type is
                                    // skipped.
                                    if (field.Type == TType.String)
                                    {
                                        string tmp156 = await iprot.ReadStringAsync(cancellationToken);
                                        StatusKey = tmp156;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 2:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp157 = await iprot.ReadStringAsync(cancellationToken);
                                        Value = tmp157;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 3:
                                    // ID 3 is Context in this record. Any string arriving here
                                    // lands in Context.
                                    if (field.Type == TType.String)
                                    {
                                        string tmp158 = await iprot.ReadStringAsync(cancellationToken);
                                        Context = tmp158;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 4:
                                    // ID 4 is ProductName here, and only a String is accepted.
                                    if (field.Type == TType.String)
                                    {
                                        string tmp159 = await iprot.ReadStringAsync(cancellationToken);
                                        ProductName = tmp159;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                // Unknown IDs are consumed and dropped.
                                default:
                                    await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    break;
                            }

                            // Closes each field frame on every path.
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
                /// Writes fields 1 to 4 in ID order when flagged and non-null, followed by Stop and
                /// the struct end. The shared TField is refilled before each field.
                /// </summary>
                public async global::System.Threading.Tasks.Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
                {
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var tmp160 = new TStruct("UpdateStatusPro_args");
                        await oprot.WriteStructBeginAsync(tmp160, cancellationToken);
                        var tmp161 = new TField();
                        // A flagged null status key is left off the wire.
                        if ((StatusKey != null) && __isset.statusKey)
                        {
                            tmp161.Name = "statusKey";
                            tmp161.Type = TType.String;
                            tmp161.ID = 1;
                            await oprot.WriteFieldBeginAsync(tmp161, cancellationToken);
                            await oprot.WriteStringAsync(StatusKey, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((Value != null) && __isset.value)
                        {
                            tmp161.Name = "value";
                            tmp161.Type = TType.String;
                            tmp161.ID = 2;
                            await oprot.WriteFieldBeginAsync(tmp161, cancellationToken);
                            await oprot.WriteStringAsync(Value, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Context goes out as ID 3 and must stay aligned with ReadAsync's case 3.
                        if ((Context != null) && __isset.context)
                        {
                            tmp161.Name = "context";
                            tmp161.Type = TType.String;
                            tmp161.ID = 3;
                            await oprot.WriteFieldBeginAsync(tmp161, cancellationToken);
                            await oprot.WriteStringAsync(Context, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((ProductName != null) && __isset.productName)
                        {
                            tmp161.Name = "productName";
                            tmp161.Type = TType.String;
                            // ID 4 here, not 3, keeping the write side consistent with ReadAsync
                            // in this record.
                            tmp161.ID = 4;
                            await oprot.WriteFieldBeginAsync(tmp161, cancellationToken);
                            await oprot.WriteStringAsync(ProductName, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Stop ends the field list for the reader.
                        await oprot.WriteFieldStopAsync(cancellationToken);
                        await oprot.WriteStructEndAsync(cancellationToken);
                    }
                    finally
                    {
                        oprot.DecrementRecursionDepth();
                    }
                }

                /// <summary>
                /// Equal when all four flags match pairwise and every flagged string matches
                /// ordinally. Unflagged fields are ignored. Null or another type yields false.
                /// </summary>
                public override bool Equals(object that)
                {
                    if (that is not UpdateStatusPro_args other)
                    {
                        return false;
                    }
                    // Same-instance shortcut.
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    // The chain stops at the first field that differs in flag or value.
                    return ((__isset.statusKey == other.__isset.statusKey) && ((!__isset.statusKey) || (global::System.Object.Equals(StatusKey, other.StatusKey))))
                        && ((__isset.value == other.__isset.value) && ((!__isset.value) || (global::System.Object.Equals(Value, other.Value))))
                        && ((__isset.context == other.__isset.context) && ((!__isset.context) || (global::System.Object.Equals(Context, other.Context))))
                        && ((__isset.productName == other.__isset.productName) && ((!__isset.productName) || (global::System.Object.Equals(ProductName, other.ProductName))));
                }

                /// <summary>
                /// Seed 157, then for each present field in ID order multiply by 397 and add its
                /// hash, inside unchecked. With three fields present, the seed term alone is 157 ×
                /// 397³ = 9,823,611,361, beyond the int range, so the sum wraps rather than
                /// throwing. With none present the result is 157.
                /// </summary>
                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        // Null strings are skipped, in step with Equals.
                        if ((StatusKey != null) && __isset.statusKey)
                        {
                            hashcode = (hashcode * 397) + StatusKey.GetHashCode();
                        }
                        if ((Value != null) && __isset.value)
                        {
                            hashcode = (hashcode * 397) + Value.GetHashCode();
                        }
                        if ((Context != null) && __isset.context)
                        {
                            hashcode = (hashcode * 397) + Context.GetHashCode();
                        }
                        if ((ProductName != null) && __isset.productName)
                        {
                            hashcode = (hashcode * 397) + ProductName.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                /// <summary>
                /// Produces UpdateStatusPro_args( … ) listing present fields in ID order as "Name:
                /// value", comma-separated.
                /// </summary>
                public override string ToString()
                {
                    var __sb = new StringBuilder("UpdateStatusPro_args(");
                    // Entry counter for the separators.
                    int tmp162 = 0;
                    if ((StatusKey != null) && __isset.statusKey)
                    {
                        if (0 < tmp162++) { __sb.Append(", "); }
                        __sb.Append("StatusKey: ");
                        StatusKey.ToString(__sb);
                    }
                    if ((Value != null) && __isset.value)
                    {
                        if (0 < tmp162++) { __sb.Append(", "); }
                        __sb.Append("Value: ");
                        Value.ToString(__sb);
                    }
                    if ((Context != null) && __isset.context)
                    {
                        if (0 < tmp162++) { __sb.Append(", "); }
                        __sb.Append("Context: ");
                        // Context appears third, matching its ID order.
                        Context.ToString(__sb);
                    }
                    if ((ProductName != null) && __isset.productName)
                    {
                        if (0 < tmp162++) { __sb.Append(", "); }
                        __sb.Append("ProductName: ");
                        ProductName.ToString(__sb);
                    }
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion

            #region Nested type: APMStartMonitor_args

            /// <summary>
            /// Argument record with one field: an APMMonitoredProcessInfo struct under ID 1.
            /// Reading, writing, copying, equality and hashing of the nested value are handed to
            /// that type's own members.
            /// </summary>
            public class APMStartMonitor_args : TBase, TUnionBase
            {
                /// <summary>
                /// Single presence flag for ProcessInfo.
                /// </summary>
                public struct Isset
                {
                    public bool processInfo;
                }

                /// <summary>
                /// Public flag holder. Clearing processInfo drops the nested struct from writing
                /// and comparison without releasing it.
                /// </summary>
                public Isset __isset;

                /// <summary>
                /// Holds the nested struct by reference. Unlike the strings elsewhere, it can be
                /// changed through this reference, which is why DeepCopy does not share it.
                /// </summary>
                private APMMonitoredProcessInfo _processInfo;

                /// <summary>
                /// Assigning an instance, or null, raises the flag. A null is still treated as
                /// absent by WriteAsync, GetHashCode and ToString.
                /// </summary>
                public APMMonitoredProcessInfo ProcessInfo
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

                /// <summary>
                /// Starts with ProcessInfo null and unflagged.
                /// </summary>
                public APMStartMonitor_args()
                {
                }

                /// <summary>
                /// Produces a new record whose ProcessInfo is a separate copy made by the nested
                /// type's DeepCopy, so later changes to one record's nested struct do not reach the
                /// other. The flag is copied afterwards, so presence matches the source exactly.
                /// </summary>
                public APMStartMonitor_args DeepCopy()
                {
                    var tmp163 = new APMStartMonitor_args();
                    // A null or unflagged nested struct is not copied. The flag line below still
                    // mirrors the source.
                    if ((ProcessInfo != null) && __isset.processInfo)
                    {
                        // The nested DeepCopy result is cast back to APMMonitoredProcessInfo
                        // before assignment, and the setter raises the flag.
                        tmp163.ProcessInfo = (APMMonitoredProcessInfo)this.ProcessInfo.DeepCopy();
                    }
                    tmp163.__isset.processInfo = this.__isset.processInfo;
                    return tmp163;
                }

                /// <summary>
                /// Reads headers until Stop and accepts ID 1 only as a Struct. The nested type then
                /// reads its own contents from the current stream position. Other types under ID 1,
                /// and any other ID, are skipped.
                /// </summary>
                public async global::System.Threading.Tasks.Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
                {
                    // Depth counting on the protocol, restored in finally.
                    iprot.IncrementRecursionDepth();
                    try
                    {
                        TField field;
                        await iprot.ReadStructBeginAsync(cancellationToken);
                        while (true)
                        {
                            field = await iprot.ReadFieldBeginAsync(cancellationToken);
                            // Stop ends this record's field list. The nested struct's own Stop is
                            // consumed inside its ReadAsync, not here.
                            if (field.Type == TType.Stop)
                            {
                                break;
                            }
                            switch (field.ID)
                            {
                                case 1:
                                    // Field 1 must arrive as a Struct. Any other type is skipped
                                    // and ProcessInfo stays as it was.
                                    if (field.Type == TType.Struct)
                                    {
                                        // A fresh instance is assigned first, which raises the
                                        // flag, and is then filled. If the nested read throws,
                                        // ProcessInfo stays flagged and holds whatever was read
                                        // before the failure. A previous ProcessInfo is replaced,
                                        // not merged.
                                        ProcessInfo = new APMMonitoredProcessInfo();
                                        // Passes the same protocol and token, so the nested fields
                                        // are read from where this header left off.
                                        await ProcessInfo.ReadAsync(iprot, cancellationToken);
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                // Unknown IDs are skipped whole.
                                default:
                                    await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    break;
                            }

                            // Closes the field frame after the nested read or the skip.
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
                /// Writes the struct header, then ProcessInfo as field 1 when flagged and non-null,
                /// then Stop and the struct end.
                /// </summary>
                public async global::System.Threading.Tasks.Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
                {
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var tmp164 = new TStruct("APMStartMonitor_args");
                        await oprot.WriteStructBeginAsync(tmp164, cancellationToken);
                        var tmp165 = new TField();
                        // A null nested struct is never written, since WriteAsync could not be
                        // called on it.
                        if ((ProcessInfo != null) && __isset.processInfo)
                        {
                            tmp165.Name = "processInfo";
                            // Declared as Struct so that ReadAsync's case 1 type check accepts it
                            // on the other side.
                            tmp165.Type = TType.Struct;
                            tmp165.ID = 1;
                            await oprot.WriteFieldBeginAsync(tmp165, cancellationToken);
                            // The field body is produced entirely by the nested type's WriteAsync
                            // on the same protocol.
                            await ProcessInfo.WriteAsync(oprot, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Stop for this record's field list.
                        await oprot.WriteFieldStopAsync(cancellationToken);
                        await oprot.WriteStructEndAsync(cancellationToken);
                    }
                    finally
                    {
                        oprot.DecrementRecursionDepth();
                    }
                }

                /// <summary>
                /// Equal when the flags match and, if flagged, Object.Equals agrees on the nested
                /// values. That call returns true for the same reference or for two nulls, false if
                /// only one is null, and otherwise defers to the nested type's Equals.
                /// </summary>
                public override bool Equals(object that)
                {
                    if (that is not APMStartMonitor_args other)
                    {
                        return false;
                    }
                    // Same-instance shortcut.
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    // Value equality of the nested struct is whatever
                    // APMMonitoredProcessInfo.Equals decides.
                    return ((__isset.processInfo == other.__isset.processInfo) && ((!__isset.processInfo) || (global::System.Object.Equals(ProcessInfo, other.ProcessInfo))));
                }

                /// <summary>
                /// Returns 157 when ProcessInfo is absent or null, otherwise 62329 plus the nested
                /// struct's own hash code, wrapping on overflow.
                /// </summary>
                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        if ((ProcessInfo != null) && __isset.processInfo)
                        {
                            hashcode = (hashcode * 397) + ProcessInfo.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                /// <summary>
                /// Gives APMStartMonitor_args() or APMStartMonitor_args(ProcessInfo: …), with the
                /// nested part rendered through the builder-appending extension.
                /// </summary>
                public override string ToString()
                {
                    var __sb = new StringBuilder("APMStartMonitor_args(");
                    // The counter never exceeds one entry here, so no separator is ever written.
                    int tmp166 = 0;
                    if ((ProcessInfo != null) && __isset.processInfo)
                    {
                        if (0 < tmp166++) { __sb.Append(", "); }
                        __sb.Append("ProcessInfo: ");
                        ProcessInfo.ToString(__sb);
                    }
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion

            #region Nested type: ApmInit_args

            public partial class ApmInit_args : TBase, TUnionBase
            {
                /// <summary>
                /// Presence flag holder for the single UserInfo string (ID 1). It is declared
                /// before its Isset type, which C# allows because member order within a type does
                /// not matter.
                /// </summary>
                public Isset __isset;

                /// <summary>
                /// Backing store for field 1.
                /// </summary>
                private string _userInfo;

                /// <summary>
                /// One flag, raised by the UserInfo setter and by ReadAsync when field 1 arrives as
                /// a string.
                /// </summary>
                public struct Isset
                {
                    public bool userInfo;
                }

                /// <summary>
                /// Assignment flags the field, and a null value is still omitted when writing.
                /// </summary>
                public string UserInfo
                {
                    get
                    {
                        return _userInfo;
                    }
                    set
                    {
                        __isset.userInfo = true;
                        this._userInfo = value;
                    }
                }

                /// <summary>
                /// UserInfo starts null and unflagged, so an immediate write sends an empty struct.
                /// </summary>
                public ApmInit_args()
                {
                }

                /// <summary>
                /// Copies UserInfo when present and non-null, then mirrors the source's flag. The
                /// string itself is shared, which is enough since strings cannot change.
                /// </summary>
                public ApmInit_args DeepCopy()
                {
                    var tmp924 = new ApmInit_args();
                    if ((UserInfo != null) && __isset.userInfo)
                    {
                        tmp924.UserInfo = this.UserInfo;
                    }
                    // Keeps a flagged null flagged in the copy.
                    tmp924.__isset.userInfo = this.__isset.userInfo;
                    return tmp924;
                }

                /// <summary>
                /// Reads headers until Stop, accepting ID 1 only as a String. Any other type or ID
                /// is skipped, and an absent UserInfo keeps its earlier value and flag.
                /// </summary>
                public async global::System.Threading.Tasks.Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
                {
                    // Depth counting, restored in finally.
                    iprot.IncrementRecursionDepth();
                    try
                    {
                        TField field;
                        await iprot.ReadStructBeginAsync(cancellationToken);
                        while (true)
                        {
                            field = await iprot.ReadFieldBeginAsync(cancellationToken);
                            // Stop ends the loop without reading a value.
                            if (field.Type == TType.Stop)
                            {
                                break;
                            }
                            switch (field.ID)
                            {
                                case 1:
                                    // Field 1 must be a String, or it is skipped.
                                    if (field.Type == TType.String)
                                    {
                                        string tmp925 = await iprot.ReadStringAsync(cancellationToken);
                                        UserInfo = tmp925;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                // Unknown IDs are consumed and dropped.
                                default:
                                    await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    break;
                            }

                            // Closes each field frame.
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
                /// Writes the struct header, UserInfo as field 1 when flagged and non-null, then
                /// Stop and the struct end.
                /// </summary>
                public async global::System.Threading.Tasks.Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
                {
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var tmp926 = new TStruct("ApmInit_args");
                        await oprot.WriteStructBeginAsync(tmp926, cancellationToken);
                        var tmp927 = new TField();
                        // A flagged null is omitted.
                        if ((UserInfo != null) && __isset.userInfo)
                        {
                            tmp927.Name = "userInfo";
                            tmp927.Type = TType.String;
                            tmp927.ID = 1;
                            await oprot.WriteFieldBeginAsync(tmp927, cancellationToken);
                            await oprot.WriteStringAsync(UserInfo, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Stop marker for the reader's loop.
                        await oprot.WriteFieldStopAsync(cancellationToken);
                        await oprot.WriteStructEndAsync(cancellationToken);
                    }
                    finally
                    {
                        oprot.DecrementRecursionDepth();
                    }
                }

                /// <summary>
                /// Equal when both records agree on the flag and, if flagged, on the string
                /// (ordinal, case-sensitive). Null or another type yields false.
                /// </summary>
                public override bool Equals(object that)
                {
                    if (that is not ApmInit_args other)
                    {
                        return false;
                    }
                    // Same-instance shortcut.
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    return ((__isset.userInfo == other.__isset.userInfo) && ((!__isset.userInfo) || (global::System.Object.Equals(UserInfo, other.UserInfo))));
                }

                /// <summary>
                /// 157 when UserInfo is absent or null, otherwise 157 × 397 = 62329 plus the
                /// string's hash, wrapping on overflow.
                /// </summary>
                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        if ((UserInfo != null) && __isset.userInfo)
                        {
                            hashcode = (hashcode * 397) + UserInfo.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                /// <summary>
                /// Gives ApmInit_args() or ApmInit_args(UserInfo: …).
                /// </summary>
                public override string ToString()
                {
                    var __sb = new StringBuilder("ApmInit_args(");
                    // Entry counter. With a single field no comma is ever written.
                    int tmp928 = 0;
                    if ((UserInfo != null) && __isset.userInfo)
                    {
                        if (0 < tmp928++) { __sb.Append(", "); }
                        __sb.Append("UserInfo: ");
                        UserInfo.ToString(__sb);
                    }
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion

            #region Nested type: ApmPostLog_args

            /// <summary>
            /// Argument record with eight strings under IDs 1 to 8: AppId, Modulename, LogType,
            /// Bussiness, Subname, ErrCode, Data and ExtData. Each is flagged by its setter and
            /// treated as absent when unflagged or null.
            /// </summary>
            public class ApmPostLog_args : TBase, TUnionBase
            {
                /// <summary>
                /// Eight presence flags, one per string field, in the same order as the field IDs.
                /// </summary>
                public struct Isset
                {
                    public bool appId;
                    public bool modulename;
                    public bool logType;
                    public bool bussiness;
                    public bool subname;
                    public bool errCode;
                    public bool data;
                    public bool extData;
                }

                /// <summary>
                /// Public, so any of the eight flags can be cleared to drop that field from writing
                /// and comparison.
                /// </summary>
                public Isset __isset;

                /// <summary>
                /// Backing store for field 1.
                /// </summary>
                private string _appId;

                /// <summary>
                /// Assignment flags field 1, and null is omitted when writing.
                /// </summary>
                public string AppId
                {
                    get
                    {
                        return _appId;
                    }
                    set
                    {
                        __isset.appId = true;
                        this._appId = value;
                    }
                }

                /// <summary>
                /// Backing store for field 2.
                /// </summary>
                private string _modulename;

                /// <summary>
                /// Sent as "modulename" under ID 2.
                /// </summary>
                public string Modulename
                {
                    get
                    {
                        return _modulename;
                    }
                    set
                    {
                        __isset.modulename = true;
                        this._modulename = value;
                    }
                }

                /// <summary>
                /// Backing store for field 3.
                /// </summary>
                private string _logType;

                /// <summary>
                /// Sent as "logType" under ID 3.
                /// </summary>
                public string LogType
                {
                    get
                    {
                        return _logType;
                    }
                    set
                    {
                        __isset.logType = true;
                        this._logType = value;
                    }
                }

                /// <summary>
                /// Backing store for field 4.
                /// </summary>
                private string _bussiness;

                /// <summary>
                /// Sent as "bussiness" under ID 4. The wire name matches the spelling used in
                /// WriteAsync.
                /// </summary>
                public string Bussiness
                {
                    get
                    {
                        return _bussiness;
                    }
                    set
                    {
                        __isset.bussiness = true;
                        this._bussiness = value;
                    }
                }

                /// <summary>
                /// Backing store for field 5.
                /// </summary>
                private string _subname;

                /// <summary>
                /// Sent as "subname" under ID 5.
                /// </summary>
                public string Subname
                {
                    get
                    {
                        return _subname;
                    }
                    set
                    {
                        __isset.subname = true;
                        this._subname = value;
                    }
                }

                /// <summary>
                /// Backing store for field 6. It is held as a string, not a number.
                /// </summary>
                private string _errCode;

                /// <summary>
                /// Sent as "errCode" under ID 6. Only a String is accepted when reading.
                /// </summary>
                public string ErrCode
                {
                    get
                    {
                        return _errCode;
                    }
                    set
                    {
                        __isset.errCode = true;
                        this._errCode = value;
                    }
                }

                /// <summary>
                /// Backing store for field 7.
                /// </summary>
                private string _data;

                /// <summary>
                /// Sent under ID 7 in this record. In ApmPostTcpRequestCount_args, Data uses ID 3
                /// instead.
                /// </summary>
                public string Data
                {
                    get
                    {
                        return _data;
                    }
                    set
                    {
                        __isset.data = true;
                        this._data = value;
                    }
                }

                /// <summary>
                /// Backing store for field 8.
                /// </summary>
                private string _extData;

                /// <summary>
                /// Sent as "extData" under ID 8.
                /// </summary>
                public string ExtData
                {
                    get
                    {
                        return _extData;
                    }
                    set
                    {
                        __isset.extData = true;
                        this._extData = value;
                    }
                }

                /// <summary>
                /// All eight strings start null and unflagged.
                /// </summary>
                public ApmPostLog_args()
                {
                }

                /// <summary>
                /// Copies each of the eight strings through its setter when present and non-null,
                /// then mirrors each flag from the source. The copy therefore reports exactly the
                /// same present fields, including flagged nulls.
                /// </summary>
                public ApmPostLog_args DeepCopy()
                {
                    var tmp929 = new ApmPostLog_args();
                    // Each field repeats the same pair of steps: a guarded copy of the value, then
                    // an unconditional copy of the flag.
                    if ((AppId != null) && __isset.appId)
                    {
                        tmp929.AppId = this.AppId;
                    }
                    tmp929.__isset.appId = this.__isset.appId;
                    if ((Modulename != null) && __isset.modulename)
                    {
                        tmp929.Modulename = this.Modulename;
                    }
                    tmp929.__isset.modulename = this.__isset.modulename;
                    if ((LogType != null) && __isset.logType)
                    {
                        tmp929.LogType = this.LogType;
                    }
                    tmp929.__isset.logType = this.__isset.logType;
                    if ((Bussiness != null) && __isset.bussiness)
                    {
                        tmp929.Bussiness = this.Bussiness;
                    }
                    tmp929.__isset.bussiness = this.__isset.bussiness;
                    if ((Subname != null) && __isset.subname)
                    {
                        tmp929.Subname = this.Subname;
                    }
                    tmp929.__isset.subname = this.__isset.subname;
                    if ((ErrCode != null) && __isset.errCode)
                    {
                        tmp929.ErrCode = this.ErrCode;
                    }
                    tmp929.__isset.errCode = this.__isset.errCode;
                    if ((Data != null) && __isset.data)
                    {
                        tmp929.Data = this.Data;
                    }
                    tmp929.__isset.data = this.__isset.data;
                    if ((ExtData != null) && __isset.extData)
                    {
                        tmp929.ExtData = this.ExtData;
                    }
                    // The last flag copy. After it, every flag in the copy equals the source's.
                    tmp929.__isset.extData = this.__isset.extData;
                    return tmp929;
                }

                /// <summary>
                /// Reads headers until Stop and accepts IDs 1 to 8 only as strings, assigning
                /// through the properties so their flags rise. Wrong types and unknown IDs are
                /// skipped. Fields not sent keep prior state, and a repeated ID keeps its last
                /// value.
                /// </summary>
                public async global::System.Threading.Tasks.Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
                {
                    // Depth counting, paired with finally.
                    iprot.IncrementRecursionDepth();
                    try
                    {
                        TField field;
                        await iprot.ReadStructBeginAsync(cancellationToken);
                        while (true)
                        {
                            field = await iprot.ReadFieldBeginAsync(cancellationToken);
                            // Stop ends the field list.
                            if (field.Type == TType.Stop)
                            {
                                break;
                            }
                            switch (field.ID)
                            {
                                case 1:
                                    // Every case from 1 to 8 applies the same String-only test,
                                    // and a mismatch skips the value.
                                    if (field.Type == TType.String)
                                    {
                                        string tmp930 = await iprot.ReadStringAsync(cancellationToken);
                                        AppId = tmp930;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 2:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp931 = await iprot.ReadStringAsync(cancellationToken);
                                        Modulename = tmp931;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 3:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp932 = await iprot.ReadStringAsync(cancellationToken);
                                        LogType = tmp932;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 4:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp933 = await iprot.ReadStringAsync(cancellationToken);
                                        Bussiness = tmp933;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 5:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp934 = await iprot.ReadStringAsync(cancellationToken);
                                        Subname = tmp934;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 6:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp935 = await iprot.ReadStringAsync(cancellationToken);
                                        ErrCode = tmp935;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 7:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp936 = await iprot.ReadStringAsync(cancellationToken);
                                        Data = tmp936;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                // ID 8 is the highest this record knows. Higher IDs fall through
                                // to the default skip.
                                case 8:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp937 = await iprot.ReadStringAsync(cancellationToken);
                                        ExtData = tmp937;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                // Unknown IDs are consumed whole.
                                default:
                                    await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    break;
                            }

                            // Closes each field frame.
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
                /// Writes the struct header, then each flagged, non-null string as fields 1 to 8 in
                /// ID order, then Stop and the struct end. One TField is refilled eight times.
                /// </summary>
                public async global::System.Threading.Tasks.Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
                {
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var tmp938 = new TStruct("ApmPostLog_args");
                        await oprot.WriteStructBeginAsync(tmp938, cancellationToken);
                        var tmp939 = new TField();
                        // A null AppId is left out even if flagged. The same rule applies to each
                        // field below.
                        if ((AppId != null) && __isset.appId)
                        {
                            tmp939.Name = "appId";
                            tmp939.Type = TType.String;
                            tmp939.ID = 1;
                            await oprot.WriteFieldBeginAsync(tmp939, cancellationToken);
                            await oprot.WriteStringAsync(AppId, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((Modulename != null) && __isset.modulename)
                        {
                            tmp939.Name = "modulename";
                            tmp939.Type = TType.String;
                            tmp939.ID = 2;
                            await oprot.WriteFieldBeginAsync(tmp939, cancellationToken);
                            await oprot.WriteStringAsync(Modulename, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((LogType != null) && __isset.logType)
                        {
                            tmp939.Name = "logType";
                            tmp939.Type = TType.String;
                            tmp939.ID = 3;
                            await oprot.WriteFieldBeginAsync(tmp939, cancellationToken);
                            await oprot.WriteStringAsync(LogType, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((Bussiness != null) && __isset.bussiness)
                        {
                            tmp939.Name = "bussiness";
                            tmp939.Type = TType.String;
                            tmp939.ID = 4;
                            await oprot.WriteFieldBeginAsync(tmp939, cancellationToken);
                            await oprot.WriteStringAsync(Bussiness, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((Subname != null) && __isset.subname)
                        {
                            tmp939.Name = "subname";
                            tmp939.Type = TType.String;
                            tmp939.ID = 5;
                            await oprot.WriteFieldBeginAsync(tmp939, cancellationToken);
                            await oprot.WriteStringAsync(Subname, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((ErrCode != null) && __isset.errCode)
                        {
                            tmp939.Name = "errCode";
                            tmp939.Type = TType.String;
                            tmp939.ID = 6;
                            await oprot.WriteFieldBeginAsync(tmp939, cancellationToken);
                            await oprot.WriteStringAsync(ErrCode, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((Data != null) && __isset.data)
                        {
                            tmp939.Name = "data";
                            tmp939.Type = TType.String;
                            tmp939.ID = 7;
                            await oprot.WriteFieldBeginAsync(tmp939, cancellationToken);
                            await oprot.WriteStringAsync(Data, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // The last field, ID 8.
                        if ((ExtData != null) && __isset.extData)
                        {
                            tmp939.Name = "extData";
                            tmp939.Type = TType.String;
                            tmp939.ID = 8;
                            await oprot.WriteFieldBeginAsync(tmp939, cancellationToken);
                            await oprot.WriteStringAsync(ExtData, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Stop closes the eight-field list.
                        await oprot.WriteFieldStopAsync(cancellationToken);
                        await oprot.WriteStructEndAsync(cancellationToken);
                    }
                    finally
                    {
                        oprot.DecrementRecursionDepth();
                    }
                }

                /// <summary>
                /// Equal when all eight flags match pairwise and every flagged string matches
                /// ordinally. Evaluation stops at the first mismatch, in ID order. Null or another
                /// type yields false.
                /// </summary>
                public override bool Equals(object that)
                {
                    if (that is not ApmPostLog_args other)
                    {
                        return false;
                    }
                    // Same-instance shortcut.
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    // Flags are checked before values for each field. A field absent on one side
                    // and present as null on the other therefore makes the records unequal.
                    return ((__isset.appId == other.__isset.appId) && ((!__isset.appId) || (global::System.Object.Equals(AppId, other.AppId))))
                        && ((__isset.modulename == other.__isset.modulename) && ((!__isset.modulename) || (global::System.Object.Equals(Modulename, other.Modulename))))
                        && ((__isset.logType == other.__isset.logType) && ((!__isset.logType) || (global::System.Object.Equals(LogType, other.LogType))))
                        && ((__isset.bussiness == other.__isset.bussiness) && ((!__isset.bussiness) || (global::System.Object.Equals(Bussiness, other.Bussiness))))
                        && ((__isset.subname == other.__isset.subname) && ((!__isset.subname) || (global::System.Object.Equals(Subname, other.Subname))))
                        && ((__isset.errCode == other.__isset.errCode) && ((!__isset.errCode) || (global::System.Object.Equals(ErrCode, other.ErrCode))))
                        && ((__isset.data == other.__isset.data) && ((!__isset.data) || (global::System.Object.Equals(Data, other.Data))))
                        && ((__isset.extData == other.__isset.extData) && ((!__isset.extData) || (global::System.Object.Equals(ExtData, other.ExtData))));
                }

                /// <summary>
                /// Seed 157, then ×397 plus each present field's hash in ID order, wrapping on
                /// overflow. With all eight present, the seed term is 157 × 397⁸, far beyond the
                /// int range, so only the wrapped low 32 bits remain. Absent and null fields add
                /// nothing and skip the multiply too.
                /// </summary>
                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        // Null strings are skipped, consistent with Equals.
                        if ((AppId != null) && __isset.appId)
                        {
                            hashcode = (hashcode * 397) + AppId.GetHashCode();
                        }
                        if ((Modulename != null) && __isset.modulename)
                        {
                            hashcode = (hashcode * 397) + Modulename.GetHashCode();
                        }
                        if ((LogType != null) && __isset.logType)
                        {
                            hashcode = (hashcode * 397) + LogType.GetHashCode();
                        }
                        if ((Bussiness != null) && __isset.bussiness)
                        {
                            hashcode = (hashcode * 397) + Bussiness.GetHashCode();
                        }
                        if ((Subname != null) && __isset.subname)
                        {
                            hashcode = (hashcode * 397) + Subname.GetHashCode();
                        }
                        if ((ErrCode != null) && __isset.errCode)
                        {
                            hashcode = (hashcode * 397) + ErrCode.GetHashCode();
                        }
                        if ((Data != null) && __isset.data)
                        {
                            hashcode = (hashcode * 397) + Data.GetHashCode();
                        }
                        if ((ExtData != null) && __isset.extData)
                        {
                            hashcode = (hashcode * 397) + ExtData.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                /// <summary>
                /// Lists present fields in ID order inside ApmPostLog_args( … ), comma-separated.
                /// Absent or null fields leave no trace.
                /// </summary>
                public override string ToString()
                {
                    var __sb = new StringBuilder("ApmPostLog_args(");
                    // Entry counter for separators.
                    int tmp940 = 0;
                    if ((AppId != null) && __isset.appId)
                    {
                        if (0 < tmp940++) { __sb.Append(", "); }
                        __sb.Append("AppId: ");
                        AppId.ToString(__sb);
                    }
                    if ((Modulename != null) && __isset.modulename)
                    {
                        if (0 < tmp940++) { __sb.Append(", "); }
                        __sb.Append("Modulename: ");
                        Modulename.ToString(__sb);
                    }
                    if ((LogType != null) && __isset.logType)
                    {
                        if (0 < tmp940++) { __sb.Append(", "); }
                        __sb.Append("LogType: ");
                        LogType.ToString(__sb);
                    }
                    if ((Bussiness != null) && __isset.bussiness)
                    {
                        if (0 < tmp940++) { __sb.Append(", "); }
                        __sb.Append("Bussiness: ");
                        Bussiness.ToString(__sb);
                    }
                    if ((Subname != null) && __isset.subname)
                    {
                        if (0 < tmp940++) { __sb.Append(", "); }
                        __sb.Append("Subname: ");
                        Subname.ToString(__sb);
                    }
                    if ((ErrCode != null) && __isset.errCode)
                    {
                        if (0 < tmp940++) { __sb.Append(", "); }
                        __sb.Append("ErrCode: ");
                        ErrCode.ToString(__sb);
                    }
                    if ((Data != null) && __isset.data)
                    {
                        if (0 < tmp940++) { __sb.Append(", "); }
                        __sb.Append("Data: ");
                        Data.ToString(__sb);
                    }
                    if ((ExtData != null) && __isset.extData)
                    {
                        if (0 < tmp940++) { __sb.Append(", "); }
                        __sb.Append("ExtData: ");
                        // Last entry. The closing parenthesis follows regardless of how many
                        // fields were shown.
                        ExtData.ToString(__sb);
                    }
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion

            #region Nested type: ApmPostTcpRequestCount_args

            /// <summary>
            /// Argument record with three strings: AppId (ID 1), Modulename (ID 2) and Data (ID 3).
            /// Data is ID 3 here but ID 7 in ApmPostLog_args, so the two records do not read each
            /// other's Data field even though the names match.
            /// </summary>
            public class ApmPostTcpRequestCount_args : TBase, TUnionBase
            {
                /// <summary>
                /// Three presence flags, raised only by the setters.
                /// </summary>
                public struct Isset
                {
                    public bool appId;
                    public bool modulename;
                    public bool data;
                }

                /// <summary>
                /// Public flag holder. Clearing a flag drops that field from every member below.
                /// </summary>
                public Isset __isset;

                /// <summary>
                /// Backing store for field 1.
                /// </summary>
                private string _appId;

                /// <summary>
                /// Assignment flags field 1, and null is omitted on the wire.
                /// </summary>
                public string AppId
                {
                    get
                    {
                        return _appId;
                    }
                    set
                    {
                        __isset.appId = true;
                        this._appId = value;
                    }
                }

                /// <summary>
                /// Backing store for field 2.
                /// </summary>
                private string _modulename;

                /// <summary>
                /// Sent as "modulename" under ID 2.
                /// </summary>
                public string Modulename
                {
                    get
                    {
                        return _modulename;
                    }
                    set
                    {
                        __isset.modulename = true;
                        this._modulename = value;
                    }
                }

                /// <summary>
                /// Backing store for field 3.
                /// </summary>
                private string _data;

                /// <summary>
                /// Sent as "data" under ID 3 in this record.
                /// </summary>
                public string Data
                {
                    get
                    {
                        return _data;
                    }
                    set
                    {
                        __isset.data = true;
                        this._data = value;
                    }
                }

                /// <summary>
                /// All three strings start null and unflagged.
                /// </summary>
                public ApmPostTcpRequestCount_args()
                {
                }

                /// <summary>
                /// Copies each present, non-null string, then mirrors each flag from the source, so
                /// the copy's presence matches exactly.
                /// </summary>
                public ApmPostTcpRequestCount_args DeepCopy()
                {
                    var tmp941 = new ApmPostTcpRequestCount_args();
                    if ((AppId != null) && __isset.appId)
                    {
                        tmp941.AppId = this.AppId;
                    }
                    tmp941.__isset.appId = this.__isset.appId;
                    if ((Modulename != null) && __isset.modulename)
                    {
                        tmp941.Modulename = this.Modulename;
                    }
                    tmp941.__isset.modulename = this.__isset.modulename;
                    // Data is copied only when present and non-null, and its flag is settled on
                    // the next line.
                    if ((Data != null) && __isset.data)
                    {
                        tmp941.Data = this.Data;
                    }
                    tmp941.__isset.data = this.__isset.data;
                    return tmp941;
                }

                /// <summary>
                /// Reads headers until Stop and accepts IDs 1 to 3 only as strings. Other types,
                /// and IDs above 3 (such as a 7 from ApmPostLog_args), are skipped.
                /// </summary>
                public async global::System.Threading.Tasks.Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
                {
                    // Depth counting, restored in finally.
                    iprot.IncrementRecursionDepth();
                    try
                    {
                        TField field;
                        await iprot.ReadStructBeginAsync(cancellationToken);
                        while (true)
                        {
                            field = await iprot.ReadFieldBeginAsync(cancellationToken);
                            // Stop ends the loop.
                            if (field.Type == TType.Stop)
                            {
                                break;
                            }
                            switch (field.ID)
                            {
                                case 1:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp942 = await iprot.ReadStringAsync(cancellationToken);
                                        AppId = tmp942;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 2:
                                    if (field.Type == TType.String)
                                    {
                                        string tmp943 = await iprot.ReadStringAsync(cancellationToken);
                                        Modulename = tmp943;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                case 3:
                                    // ID 3 is Data here.
                                    if (field.Type == TType.String)
                                    {
                                        string tmp944 = await iprot.ReadStringAsync(cancellationToken);
                                        Data = tmp944;
                                    }
                                    else
                                    {
                                        await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    }
                                    break;
                                // Unknown IDs are skipped whole.
                                default:
                                    await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                                    break;
                            }

                            // Closes each field frame.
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
                /// Writes fields 1 to 3 in ID order when flagged and non-null, then Stop and the
                /// struct end, reusing one TField.
                /// </summary>
                public async global::System.Threading.Tasks.Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
                {
                    oprot.IncrementRecursionDepth();
                    try
                    {
                        var tmp945 = new TStruct("ApmPostTcpRequestCount_args");
                        await oprot.WriteStructBeginAsync(tmp945, cancellationToken);
                        var tmp946 = new TField();
                        // A null AppId is omitted even if flagged.
                        if ((AppId != null) && __isset.appId)
                        {
                            tmp946.Name = "appId";
                            tmp946.Type = TType.String;
                            tmp946.ID = 1;
                            await oprot.WriteFieldBeginAsync(tmp946, cancellationToken);
                            await oprot.WriteStringAsync(AppId, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((Modulename != null) && __isset.modulename)
                        {
                            tmp946.Name = "modulename";
                            tmp946.Type = TType.String;
                            tmp946.ID = 2;
                            await oprot.WriteFieldBeginAsync(tmp946, cancellationToken);
                            await oprot.WriteStringAsync(Modulename, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        if ((Data != null) && __isset.data)
                        {
                            tmp946.Name = "data";
                            tmp946.Type = TType.String;
                            // ID 3 on the write side matches ReadAsync's case 3 in this record.
                            tmp946.ID = 3;
                            await oprot.WriteFieldBeginAsync(tmp946, cancellationToken);
                            await oprot.WriteStringAsync(Data, cancellationToken);
                            await oprot.WriteFieldEndAsync(cancellationToken);
                        }
                        // Stop ends the field list.
                        await oprot.WriteFieldStopAsync(cancellationToken);
                        await oprot.WriteStructEndAsync(cancellationToken);
                    }
                    finally
                    {
                        oprot.DecrementRecursionDepth();
                    }
                }

                /// <summary>
                /// Equal when the three flags match pairwise and flagged strings match ordinally.
                /// Unflagged fields are ignored, and null or another type yields false.
                /// </summary>
                public override bool Equals(object that)
                {
                    if (that is not ApmPostTcpRequestCount_args other)
                    {
                        return false;
                    }
                    // Same-instance shortcut.
                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }
                    // The chain stops at the first differing field.
                    return ((__isset.appId == other.__isset.appId) && ((!__isset.appId) || (global::System.Object.Equals(AppId, other.AppId))))
                        && ((__isset.modulename == other.__isset.modulename) && ((!__isset.modulename) || (global::System.Object.Equals(Modulename, other.Modulename))))
                        && ((__isset.data == other.__isset.data) && ((!__isset.data) || (global::System.Object.Equals(Data, other.Data))));
                }

                /// <summary>
                /// Seed 157, then ×397 plus each present field's hash in ID order, inside
                /// unchecked. With only Data present, the result is 62329 plus Data's hash; with
                /// nothing present it is 157.
                /// </summary>
                public override int GetHashCode()
                {
                    unchecked
                    {
                        int hashcode = 157;
                        if ((AppId != null) && __isset.appId)
                        {
                            hashcode = (hashcode * 397) + AppId.GetHashCode();
                        }
                        if ((Modulename != null) && __isset.modulename)
                        {
                            hashcode = (hashcode * 397) + Modulename.GetHashCode();
                        }
                        if ((Data != null) && __isset.data)
                        {
                            hashcode = (hashcode * 397) + Data.GetHashCode();
                        }
                        return hashcode;
                    }
                }

                /// <summary>
                /// Gives ApmPostTcpRequestCount_args( … ) with present fields as "Name: value",
                /// comma-separated, in ID order.
                /// </summary>
                public override string ToString()
                {
                    var __sb = new StringBuilder("ApmPostTcpRequestCount_args(");
                    // Entry counter that places commas only between entries.
                    int tmp947 = 0;
                    if ((AppId != null) && __isset.appId)
                    {
                        if (0 < tmp947++) { __sb.Append(", "); }
                        __sb.Append("AppId: ");
                        AppId.ToString(__sb);
                    }
                    if ((Modulename != null) && __isset.modulename)
                    {
                        if (0 < tmp947++) { __sb.Append(", "); }
                        __sb.Append("Modulename: ");
                        Modulename.ToString(__sb);
                    }
                    if ((Data != null) && __isset.data)
                    {
                        if (0 < tmp947++) { __sb.Append(", "); }
                        __sb.Append("Data: ");
                        Data.ToString(__sb);
                    }
                    __sb.Append(')');
                    return __sb.ToString();
                }
            }

            #endregion
        }

        #endregion


    }
}
