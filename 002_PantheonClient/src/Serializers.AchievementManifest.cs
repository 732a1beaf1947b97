/*
 * Hand-written protobuf-net read and write routines for the achievement manifest and progress
 * messages and for their Response wrappers. The overloads in this partial class call one another,
 * and the compiler picks each one by the parameter's static type. Each Read loops over field
 * headers until the reader returns zero, creates its target lazily, registers it with NoteObject,
 * copies the fields it knows and skips the rest. Each Write rejects subclasses and then emits
 * fields in ascending field-number order. It leaves out null references and wraps nested messages
 * in StartSubItem/EndSubItem tokens. Enums pass through explicit switch tables, so their wire
 * numbers come from these tables and not from the enums' underlying values.
 */
using System;
using System.Collections.Generic;
namespace Pantheon.Client {
    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Decodes the Response wrapper whose payload is an AchievementGetResponse, using the same
        /// layout as the other Response wrappers here: 1 Error, 2 IsSuccess, 3 Trace, 101 Data. A
        /// non-null obj passed in has its fields merged into it. Otherwise a new instance is built.
        /// The result is never null, not even for an empty message.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.AchievementGetResponse> Read(TorneVik.Common.Response<TorneVik.Common.AchievementGetResponse> obj, ProtoBuf.ProtoReader reader) {
            int num;
            while((num = reader.ReadFieldHeader()) > 0) {
                // One token serves both sub-message cases. This works because each case starts and
                // ends its own sub-item before the loop reads the next header.
                ProtoBuf.SubItemToken token;
                switch(num) {
                    case 1: {
                            // The object is created only when the first field arrives, and
                            // NoteObject registers it with the reader for reference tracking.
                            // Every case repeats this block because any field number may come
                            // first.
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementGetResponse>();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            // The current Error is handed to the nested Read so it can merge into
                            // that instance. The property is only set when the nested Read returns
                            // non-null.
                            var tmp = obj.Error;
                            // StartSubItem limits the reader to this length-delimited nested
                            // message. EndSubItem must follow to restore the outer limit, or the
                            // remaining outer fields would be read from the wrong position.
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            var tmp2 = Read(tmp, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            var val = tmp2;
                            if(val != null) obj.Error = val;
                        }
                        continue;
                    case 2: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementGetResponse>();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            // IsSuccess is a plain varint bool. If field 2 appears more than once,
                            // the last value read wins.
                            var val = reader.ReadBoolean();
                            obj.IsSuccess = val;
                        }
                        continue;
                    case 3: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementGetResponse>();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var tmp3 = reader.ReadString();
                            // A null from ReadString leaves any existing Trace untouched. A
                            // repeated field 3 overwrites the earlier value.
                            if(tmp3 != null) obj.Trace = tmp3;
                        }
                        continue;
                    case 101: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementGetResponse>();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            // Field 101 carries the payload. As with Error, the existing Data is
                            // passed to the nested Read so a caller-supplied object is merged into
                            // and not replaced.
                            var tmp = obj.Data;
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            var tmp2 = Read(tmp, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            var val = tmp2;
                            if(val != null) obj.Data = val;
                        }
                        continue;
                }
                // Unknown field numbers still create the object before skipping. A message
                // containing only unrecognized fields therefore decodes to an empty instance and
                // not to null.
                if(obj == null) {
                    var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementGetResponse>();
                    ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                    obj = __typed_obj;
                }
                // SkipField consumes the value according to the wire type of the header just read.
                // This lets a sender add fields that this reader ignores.
                reader.SkipField();
            }
            // Reached only when the message had no fields at all, for example a zero-length
            // sub-item. An empty instance is returned so callers never see null.
            if(obj == null) {
                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementGetResponse>();
                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                obj = __typed_obj;
            }
            return obj;
        }
        /// <summary>
        /// Emits the enum as field 1 with varint wire type, sending Default as 0 and Max as 1. The
        /// header is written before the switch. Any value outside these two members reaches
        /// ThrowEnumException, which throws.
        /// </summary>
        private static void Write(TorneVik.Common.AchievementIncrementMode value, ProtoBuf.ProtoWriter dest) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            switch(value) {
                case TorneVik.Common.AchievementIncrementMode.Default:
                    ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case TorneVik.Common.AchievementIncrementMode.Max:
                    ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }
        /// <summary>
        /// Reads only the varint at the reader's current position; there is no header loop, so a
        /// caller must already have consumed the field header. 0 maps to Default and 1 to Max. Any
        /// other number throws through ThrowEnumException. The incoming value is overwritten on
        /// success and serves only as a placeholder.
        /// </summary>
        private static TorneVik.Common.AchievementIncrementMode Read(TorneVik.Common.AchievementIncrementMode value, ProtoBuf.ProtoReader source) {
            int rawValue = source.ReadInt32();
            switch(rawValue) {
                case 0: value = TorneVik.Common.AchievementIncrementMode.Default; break;
                case 1: value = TorneVik.Common.AchievementIncrementMode.Max; break;
                default: source.ThrowEnumException(typeof (TorneVik.Common.AchievementIncrementMode), rawValue); break;
            }
            return value;
        }

        /// <summary>
        /// Writes each list entry as its own field 1 sub-message. A null list and an empty list
        /// both produce no bytes, and both read back as an untouched Achievements property.
        /// </summary>
        private static void Write(TorneVik.Common.AchievementManifestResponse obj, ProtoBuf.ProtoWriter dest) {
            var __typed_obj = obj;
            // Only the exact declared type is accepted. A derived instance throws via
            // ThrowUnexpectedSubtype because this writer knows only the base type's fields.
            if(__typed_obj.GetType() != typeof(TorneVik.Common.AchievementManifestResponse)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.AchievementManifestResponse), __typed_obj.GetType());
            List<TorneVik.Common.Achievement> list;
            if((list = obj.Achievements) != null) {
                foreach(var tmp in list) {
                    // Field 1 with wire type 2 gives the tag (1 << 3) | 2 = 10. The header is
                    // repeated for every element because the list is written unpacked.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                    Write(tmp, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        /// <summary>
        /// Decodes AchievementManifestResponse. Its only known field is the repeated field 1 of
        /// Achievement sub-messages. All other fields are skipped.
        /// </summary>
        private static TorneVik.Common.AchievementManifestResponse Read(TorneVik.Common.AchievementManifestResponse obj, ProtoBuf.ProtoReader reader) {
            int num;
            while((num = reader.ReadFieldHeader()) > 0) {
                switch(num) {
                    case 1: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.AchievementManifestResponse();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            List<TorneVik.Common.Achievement> tmp;
                            // An existing list is appended to, not cleared. A new list is created
                            // only when Achievements is null, so reading into a prepared object
                            // adds to its entries.
                            var oldVal = (tmp = obj.Achievements) ?? new List<TorneVik.Common.Achievement>();
                            // The field number is kept so the inner do-while can take consecutive
                            // repeats of field 1 without going back through the outer switch each
                            // time.
                            int field = reader.FieldNumber;
                            do {
                                var tmp2 = oldVal;
                                var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                // Each element is decoded into a fresh Achievement, because
                                // default of a reference type is null and the nested Read then
                                // creates the instance.
                                var tmp3 = Read(default(TorneVik.Common.Achievement), reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                tmp2.Add(tmp3);
                            } while(reader.TryReadFieldHeader(field));
                            // A list that already existed was changed in place, so it is not
                            // reassigned. Only a newly created list is stored back into
                            // Achievements.
                            var val = ReferenceEquals(tmp, oldVal) ? null : oldVal;
                            if(val != null) obj.Achievements = val;
                        }
                        continue;
                }
                if(obj == null) {
                    var __typed_obj = new TorneVik.Common.AchievementManifestResponse();
                    ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                    obj = __typed_obj;
                }
                reader.SkipField();
            }
            if(obj == null) {
                var __typed_obj = new TorneVik.Common.AchievementManifestResponse();
                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                obj = __typed_obj;
            }
            return obj;
        }

        /// <summary>
        /// Writes the wrapper fields in the order 1, 2, 3, 101. Error, Trace and Data are omitted
        /// when null. IsSuccess is always written, so a false value is present on the wire
        /// explicitly.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponse> obj, ProtoBuf.ProtoWriter dest) {
            var __typed_obj = obj;
            if(__typed_obj.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponse>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponse>), __typed_obj.GetType());
            TorneVik.Common.Error tmp;
            if((tmp = obj.Error) != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // The token lets the writer length-prefix the Error message once its nested Write
                // has finished.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            var val = obj.IsSuccess;
            // The tag is (2 << 3) | 0 = 16, followed by a one-byte varint 0 or 1.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
            string tmp2;
            // A null Trace is left out, but an empty string is still written as a zero-length
            // field 3.
            if((tmp2 = obj.Trace) != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmp2, dest);
            }
            TorneVik.Common.AchievementManifestResponse tmp3;
            if((tmp3 = obj.Data) != null) {
                // Field 101 with wire type 2 gives the tag (101 << 3) | 2 = 810. This exceeds 127,
                // so the tag takes two varint bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp3, dest);
                // Resolves to the AchievementManifestResponse writer above, which emits the
                // Achievements entries inside this length-delimited payload.
                Write(tmp3, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        /// <summary>
        /// Decodes the Response wrapper around AchievementManifestResponse with the same field
        /// layout and merge rules as the other Response readers. Unknown fields are skipped and the
        /// result is never null.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponse> Read(TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponse> obj, ProtoBuf.ProtoReader reader) {
            int num;
            while((num = reader.ReadFieldHeader()) > 0) {
                ProtoBuf.SubItemToken token;
                switch(num) {
                    case 1: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponse>();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var tmp = obj.Error;
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Overload resolution on the Error type picks the Error reader. The
                            // existing instance is passed in so it can be merged into.
                            var tmp2 = Read(tmp, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            var val = tmp2;
                            if(val != null) obj.Error = val;
                        }
                        continue;
                    case 2: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponse>();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var val = reader.ReadBoolean();
                            obj.IsSuccess = val;
                        }
                        continue;
                    case 3: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponse>();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var tmp3 = reader.ReadString();
                            // Only a non-null string replaces Trace. The last occurrence of field
                            // 3 wins.
                            if(tmp3 != null) obj.Trace = tmp3;
                        }
                        continue;
                    case 101: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponse>();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var tmp = obj.Data;
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Resolves to the AchievementManifestResponse reader above. If Data
                            // was already set, its Achievements list is appended to, not replaced.
                            var tmp2 = Read(tmp, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            var val = tmp2;
                            if(val != null) obj.Data = val;
                        }
                        continue;
                }
                if(obj == null) {
                    var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponse>();
                    ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                    obj = __typed_obj;
                }
                // Fields other than 1, 2, 3 and 101 are consumed and discarded here after the
                // object exists.
                reader.SkipField();
            }
            if(obj == null) {
                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponse>();
                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                obj = __typed_obj;
            }
            return obj;
        }

        /// <summary>
        /// Writes the V2 manifest: the same repeated field 1 of Achievement sub-messages as the
        /// first manifest writer, plus Version as field 2. Version is sent only when it is
        /// non-null.
        /// </summary>
        private static void Write(TorneVik.Common.AchievementManifestResponseV2 obj, ProtoBuf.ProtoWriter dest) {
            var __typed_obj = obj;
            // The exact-type check rejects subclasses, matching the other writers in this class.
            if(__typed_obj.GetType() != typeof(TorneVik.Common.AchievementManifestResponseV2)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.AchievementManifestResponseV2), __typed_obj.GetType());
            List<TorneVik.Common.Achievement> list;
            if((list = obj.Achievements) != null) {
                foreach(var tmp in list) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                    Write(tmp, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            string tmp2;
            // A null Version omits field 2. An empty string is still written and reads back as
            // empty, not null.
            if((tmp2 = obj.Version) != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmp2, dest);
            }
        }
        /// <summary>
        /// Decodes the V2 manifest: repeated field 1 is appended to Achievements in arrival order,
        /// and field 2 sets Version.
        /// </summary>
        private static TorneVik.Common.AchievementManifestResponseV2 Read(TorneVik.Common.AchievementManifestResponseV2 obj, ProtoBuf.ProtoReader reader) {
            int num;
            while((num = reader.ReadFieldHeader()) > 0) {
                switch(num) {
                    case 1: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.AchievementManifestResponseV2();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            List<TorneVik.Common.Achievement> tmp;
                            // As in the first manifest reader, an existing Achievements list is
                            // extended in place and only a newly created one is assigned.
                            var oldVal = (tmp = obj.Achievements) ?? new List<TorneVik.Common.Achievement>();
                            int field = reader.FieldNumber;
                            do {
                                var tmp2 = oldVal;
                                var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                var tmp3 = Read(default(TorneVik.Common.Achievement), reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                tmp2.Add(tmp3);
                            } while(reader.TryReadFieldHeader(field));
                            var val = ReferenceEquals(tmp, oldVal) ? null : oldVal;
                            if(val != null) obj.Achievements = val;
                        }
                        continue;
                    case 2: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.AchievementManifestResponseV2();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var tmp3 = reader.ReadString();
                            // Version takes the last non-null occurrence of field 2.
                            if(tmp3 != null) obj.Version = tmp3;
                        }
                        continue;
                }
                if(obj == null) {
                    var __typed_obj = new TorneVik.Common.AchievementManifestResponseV2();
                    ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                    obj = __typed_obj;
                }
                reader.SkipField();
            }
            if(obj == null) {
                var __typed_obj = new TorneVik.Common.AchievementManifestResponseV2();
                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                obj = __typed_obj;
            }
            return obj;
        }

        /// <summary>
        /// Writes the Response wrapper around the V2 manifest in field order 1, 2, 3, 101.
        /// IsSuccess is always present, and the other three fields are omitted when null.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponseV2> obj, ProtoBuf.ProtoWriter dest) {
            var __typed_obj = obj;
            if(__typed_obj.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponseV2>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponseV2>), __typed_obj.GetType());
            TorneVik.Common.Error tmp;
            if((tmp = obj.Error) != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            var val = obj.IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
            string tmp2;
            if((tmp2 = obj.Trace) != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmp2, dest);
            }
            TorneVik.Common.AchievementManifestResponseV2 tmp3;
            if((tmp3 = obj.Data) != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp3, dest);
                // Resolves to the V2 manifest writer, so Version travels inside the field 101
                // payload and not in the wrapper itself.
                Write(tmp3, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        /// <summary>
        /// Decodes the Response wrapper around the V2 manifest with the same lazy creation, merging
        /// and skip rules as the other wrapper readers.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponseV2> Read(TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponseV2> obj, ProtoBuf.ProtoReader reader) {
            int num;
            while((num = reader.ReadFieldHeader()) > 0) {
                ProtoBuf.SubItemToken token;
                switch(num) {
                    case 1: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponseV2>();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var tmp = obj.Error;
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            var tmp2 = Read(tmp, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            var val = tmp2;
                            if(val != null) obj.Error = val;
                        }
                        continue;
                    case 2: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponseV2>();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var val = reader.ReadBoolean();
                            obj.IsSuccess = val;
                        }
                        continue;
                    case 3: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponseV2>();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var tmp3 = reader.ReadString();
                            if(tmp3 != null) obj.Trace = tmp3;
                        }
                        continue;
                    case 101: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponseV2>();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var tmp = obj.Data;
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // The existing Data is handed to the V2 reader, so its Achievements
                            // are appended to and its Version may be overwritten.
                            var tmp2 = Read(tmp, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            var val = tmp2;
                            if(val != null) obj.Data = val;
                        }
                        continue;
                }
                if(obj == null) {
                    var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponseV2>();
                    ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                    obj = __typed_obj;
                }
                reader.SkipField();
            }
            if(obj == null) {
                var __typed_obj = new TorneVik.Common.Response<TorneVik.Common.AchievementManifestResponseV2>();
                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                obj = __typed_obj;
            }
            return obj;
        }

        /// <summary>
        /// Writes an AchievementProgressDto. Id, MetricProgress and Status are always emitted, even
        /// when zero, so zeros appear explicitly on the wire. ValidTo is the only optional field.
        /// </summary>
        private static void Write(TorneVik.Common.AchievementProgressDto obj, ProtoBuf.ProtoWriter dest) {
            var __typed_obj = obj;
            if(__typed_obj.GetType() != typeof(TorneVik.Common.AchievementProgressDto)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.AchievementProgressDto), __typed_obj.GetType());
            var val = obj.Id;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // Id is written as a signed int32 varint. Under protobuf's varint rules a negative Id
            // occupies ten bytes.
            ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            var val2 = obj.MetricProgress;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            // MetricProgress uses the 64-bit varint path, so values beyond the int range survive
            // the round trip.
            ProtoBuf.ProtoWriter.WriteInt64(val2, dest);
            TorneVik.Common.AchievementStatus val3 = obj.Status;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            TorneVik.Common.AchievementStatus tmp4 = val3;
            // Status numbers are not contiguous. Invalid, New, InProgress and Complete are 0 to 3,
            // and Expired is 15. Any value not listed throws through ThrowEnumException after the
            // header has been written.
            switch(tmp4) {
                case TorneVik.Common.AchievementStatus.Invalid:
                    ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case TorneVik.Common.AchievementStatus.New:
                    ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case TorneVik.Common.AchievementStatus.InProgress:
                    ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                case TorneVik.Common.AchievementStatus.Complete:
                    ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                    break;
                case TorneVik.Common.AchievementStatus.Expired:
                    // For example, an Expired status yields the tag (3 << 3) | 0 = 24 followed by
                    // the varint 15.
                    ProtoBuf.ProtoWriter.WriteInt32(15, dest);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp4);
                    break;
            }
            System.DateTime? tmp;
            // A null ValidTo omits field 4 entirely. The reader then leaves ValidTo as it was on
            // the target object.
            if((tmp = obj.ValidTo) != null) {
                System.DateTime val4 = tmp.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                // BclHelpers encodes the DateTime as a nested message. That is why the header uses
                // WireType.String and not a fixed-width wire type.
                ProtoBuf.BclHelpers.WriteDateTime(val4, dest);
            }
        }
        /// <summary>
        /// Decodes an AchievementProgressDto. Fields 1 to 4 map to Id, MetricProgress, Status and
        /// ValidTo, and any other field is skipped.
        /// </summary>
        private static TorneVik.Common.AchievementProgressDto Read(TorneVik.Common.AchievementProgressDto obj, ProtoBuf.ProtoReader reader) {
            int num;
            while((num = reader.ReadFieldHeader()) > 0) {
                switch(num) {
                    case 1: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.AchievementProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var val = reader.ReadInt32();
                            // A repeated field 1 overwrites Id. Absent fields leave the object's
                            // existing values in place.
                            obj.Id = val;
                        }
                        continue;
                    case 2: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.AchievementProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var val2 = reader.ReadInt64();
                            obj.MetricProgress = val2;
                        }
                        continue;
                    case 3: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.AchievementProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            // val3 starts at the default so it is assigned on every path. Every
                            // accepted number replaces it.
                            TorneVik.Common.AchievementStatus val3 = default(TorneVik.Common.AchievementStatus);
                            int rawStatus = reader.ReadInt32();
                            switch(rawStatus) {
                                case 0: val3 = TorneVik.Common.AchievementStatus.Invalid; break;
                                case 1: val3 = TorneVik.Common.AchievementStatus.New; break;
                                case 2: val3 = TorneVik.Common.AchievementStatus.InProgress; break;
                                case 3: val3 = TorneVik.Common.AchievementStatus.Complete; break;
                                // 15 is the only accepted number above 3. Any other raw value,
                                // such as 4, throws before Status is changed.
                                case 15: val3 = TorneVik.Common.AchievementStatus.Expired; break;
                                default: reader.ThrowEnumException(typeof (TorneVik.Common.AchievementStatus), rawStatus); break;
                            }
                            var val4 = val3;
                            obj.Status = val4;
                        }
                        continue;
                    case 4: {
                            if(obj == null) {
                                var __typed_obj = new TorneVik.Common.AchievementProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                                obj = __typed_obj;
                            }
                            var val5 = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                            // Any decoded field 4 produces a non-null ValidTo. Leaving the field
                            // out is the only way the reader keeps ValidTo null.
                            var val6 = new System.Nullable<System.DateTime>(val5);
                            obj.ValidTo = val6;
                        }
                        continue;
                }
                // As in the other readers, an unknown field still creates the object before
                // SkipField consumes it.
                if(obj == null) {
                    var __typed_obj = new TorneVik.Common.AchievementProgressDto();
                    ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                    obj = __typed_obj;
                }
                reader.SkipField();
            }
            // A message with no fields returns an empty AchievementProgressDto and not null.
            if(obj == null) {
                var __typed_obj = new TorneVik.Common.AchievementProgressDto();
                ProtoBuf.ProtoReader.NoteObject(__typed_obj, reader);
                obj = __typed_obj;
            }
            return obj;
        }

        /// <summary>
        /// Writes Progress as a map: each key/value pair becomes one field 1 sub-message, in the
        /// dictionary's enumeration order. UserAchievements follows as field 2 when non-null. A
        /// null or empty dictionary writes no field 1 entries.
        /// </summary>
        private static void Write(TorneVik.Common.AchievementProgressResponse obj, ProtoBuf.ProtoWriter dest) {
            var __typed_obj = obj;
            if(__typed_obj.GetType() != typeof(TorneVik.Common.AchievementProgressResponse)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.AchievementProgressResponse), __typed_obj.GetType());
            Dictionary<int, TorneVik.Common.AchievementProgressDto> dict;
            if((dict = obj.Progress) != null) {
                foreach(var pair in dict) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    // null is passed because a KeyValuePair is a struct and offers no object for
                    // reference tracking. The token is still needed to length-prefix the entry.
                    var structToken = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    // Resolves to the overload taking KeyValuePair<int, AchievementProgressDto>,
                    // which writes the contents of this one map entry.
                    Write(pair, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(structToken, dest);
                }
            }
            TorneVik.Common.UserAchievementsV4Dto tmp;
            // UserAchievements is written only when it is non-null, as a length-delimited field 2
            // sub-message.
            if((tmp = obj.UserAchievements) != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                // Resolves to the UserAchievementsV4Dto writer, which fills the sub-item opened by
                // the token just above.
                Write(tmp, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
}
