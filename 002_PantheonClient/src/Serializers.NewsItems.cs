/*
 * Reads and writes the news item DTOs and their enums in protobuf wire format, using
 * protobuf-net's ProtoReader and ProtoWriter inside the Serializers type model. NewsItemDto is the
 * outermost message. Its Write emits fields 1 to 14 in ascending order and passes category,
 * content, countdown and each call-to-action to the matching Write overload inside
 * StartSubItem/EndSubItem framing. Its Read dispatches on field numbers and calls the matching
 * Read overload inside the same framing. Each Read merges into the instance it is given or creates
 * one, registers new instances with NoteObject and skips unknown fields. Enum values travel as the
 * integers 0, 1 and 2, and reader and writer both throw on any other value.
 */
using System;

namespace Pantheon.Client {
    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Fills obj, or a new instance when obj is null, from a NewsItemContentDto message until
        /// ReadFieldHeader returns 0 at the end of the current item. Fields 1, 2, 3 and 6 are
        /// strings, and fields 4 and 5 are repeated nested messages.
        /// </summary>
        private static TorneVik.Common.News.NewsItemContentDto Read(TorneVik.Common.News.NewsItemContentDto obj, ProtoBuf.ProtoReader source) {
            int num;
            while((num = source.ReadFieldHeader()) > 0) {
                string local;
                if(num == 1) {
                    // The instance is created lazily on the first field and passed to NoteObject,
                    // which registers it with the reader before its members are filled. The same
                    // block repeats in every branch because any field may arrive first.
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemContentDto newtype = new TorneVik.Common.News.NewsItemContentDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    local = source.ReadString();
                    // A null string leaves OverlayUrl as it was, so merging into an existing
                    // object keeps its value for that field.
                    if(local != null)
                        obj.OverlayUrl = local;
                } else if(num == 2) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemContentDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemContentDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    local = source.ReadString();
                    if(local != null)
                        obj.BannerUrl = local;
                } else if(num == 3) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemContentDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemContentDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    local = source.ReadString();
                    if(local != null)
                        obj.Deeplink = local;
                } else if(num == 4) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemContentDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemContentDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    // Repeated field 4 appends to the existing Blocks list when there is one. A
                    // new list is made only when the property is null.
                    var val = obj.Blocks;
                    var oldVal = val;
                    if(val is null)
                        val = new System.Collections.Generic.List<TorneVik.Common.News.NewsItemContentBlockDto>();
                    // The current field number is kept so that the loop below goes on consuming
                    // adjacent entries of the same repeated field.
                    var fieldNum = source.FieldNumber;
                    do {
                        // Each block is its own length-delimited sub-item. StartSubItem limits
                        // reading to that entry, and EndSubItem returns the reader to the
                        // enclosing message, so one block's fields are not read into the next.
                        var token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element starts from default, so every entry becomes a new object
                        // from the block Read overload and is never merged into an earlier block.
                        var tmp = Read(default(TorneVik.Common.News.NewsItemContentBlockDto), source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        val.Add(tmp);
                    } while(source.TryReadFieldHeader(fieldNum));
                    // The property is assigned only when a new list was created. A reused list
                    // already holds the added items. Example: Blocks with 2 items plus 3 incoming
                    // entries gives the same list with 5 items and no setter call. Non-adjacent
                    // entries such as 4, 5, 4 enter this branch again and append to that list.
                    oldVal = oldVal == val ? null : val;
                    if(oldVal != null)
                        obj.Blocks = oldVal;
                } else if(num == 5) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemContentDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemContentDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    // Field 5 uses the same append-or-create handling as Blocks, filling Ctas
                    // through the call-to-action Read overload.
                    var val = obj.Ctas;
                    var oldVal = val;
                    if(val is null)
                        val = new System.Collections.Generic.List<TorneVik.Common.News.NewsItemCtaDto>();
                    var fieldNum = source.FieldNumber;
                    do {
                        var token = ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp = Read(default(TorneVik.Common.News.NewsItemCtaDto), source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        val.Add(tmp);
                    } while(source.TryReadFieldHeader(fieldNum));
                    oldVal = oldVal == val ? null : val;
                    if(oldVal != null)
                        obj.Ctas = oldVal;
                } else if(num == 6) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemContentDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemContentDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    local = source.ReadString();
                    if(local != null)
                        obj.BackgroundHex = local;
                } else {
                    // An unknown field number still creates the instance, then SkipField discards
                    // the value whatever its wire type, so a message carrying extra fields still
                    // reads.
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemContentDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemContentDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    source.SkipField();
                }
            }
            // A message with no fields never enters the loop, so the instance is created here.
            // Every path therefore returns a non-null object, and callers can store the result
            // without a null check.
            if(obj is null) {
                TorneVik.Common.News.NewsItemContentDto newtype = default;
                newtype = new TorneVik.Common.News.NewsItemContentDto();
                ProtoBuf.ProtoReader.NoteObject(newtype, source);
                obj = newtype;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a NewsItemCountdownDto as up to three fields. A nullable property without a value
        /// is left out entirely, and Read then leaves that property untouched.
        /// </summary>
        private static void Write(TorneVik.Common.News.NewsItemCountdownDto obj, ProtoBuf.ProtoWriter dest) {
            // Only the exact NewsItemCountdownDto type is written, and any subclass instance goes
            // to ThrowUnexpectedSubtype. obj must not be null because GetType is called on it. The
            // NewsItemDto writer below checks for null before calling this.
            if(((object)obj).GetType() != typeof(TorneVik.Common.News.NewsItemCountdownDto))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.News.NewsItemCountdownDto), ((object)obj).GetType());
            var val1 = obj.StartDate;
            if(val1 != null) {
                var tmp = val1.GetValueOrDefault();
                // The date uses wire type String because BclHelpers writes a DateTime as a nested
                // length-delimited value, not as a bare number.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
            }
            val1 = obj.EndDate;
            if(val1 != null) {
                var tmp = val1.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
            }
            // RedZone is written as a varint in field 3 only when it has a value.
            // GetValueOrDefault only unwraps the value after the null check.
            var val2 = obj.RedZone;
            if(val2 != null) {
                var tmp = val2.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        /// <summary>
        /// Reads a NewsItemCountdownDto with the same lazy creation, skipping of unknown fields and
        /// non-null result as the content reader.
        /// </summary>
        private static TorneVik.Common.News.NewsItemCountdownDto Read(TorneVik.Common.News.NewsItemCountdownDto obj, ProtoBuf.ProtoReader source) {
            int num;
            while((num = source.ReadFieldHeader()) > 0) {
                System.Nullable<System.DateTime> val;
                if(num == 1) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemCountdownDto newtype = new TorneVik.Common.News.NewsItemCountdownDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    val = ProtoBuf.BclHelpers.ReadDateTime(source);
                    // A date present on the wire always ends up as a non-null value. When field 1
                    // is absent, StartDate keeps whatever the instance already held.
                    obj.StartDate = val;
                } else if(num == 2) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemCountdownDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemCountdownDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    val = ProtoBuf.BclHelpers.ReadDateTime(source);
                    obj.EndDate = val;
                } else if(num == 3) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemCountdownDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemCountdownDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    // Any RedZone present on the wire, including 0, is stored as a value. Only a
                    // missing field 3 leaves it unset on a new instance.
                    obj.RedZone = source.ReadInt32();
                } else {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemCountdownDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemCountdownDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    source.SkipField();
                }
            }
            if(obj is null) {
                TorneVik.Common.News.NewsItemCountdownDto newtype = default;
                newtype = new TorneVik.Common.News.NewsItemCountdownDto();
                ProtoBuf.ProtoReader.NoteObject(newtype, source);
                obj = newtype;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a call-to-action with Type in field 1 every time, then Text and Link as strings
        /// in fields 2 and 3 only when they are non-null.
        /// </summary>
        private static void Write(TorneVik.Common.News.NewsItemCtaDto obj, ProtoBuf.ProtoWriter dest) {
            if(((object)obj).GetType() != typeof(TorneVik.Common.News.NewsItemCtaDto))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.News.NewsItemCtaDto), ((object)obj).GetType());
            var val1 = obj.Type;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // Only the enum's integer values 0, 1 and 2 go on the wire. Any other value, such as
            // (NewsItemCtaType)5, is passed to ThrowEnumException. Field 1's header is written
            // first, so it is already in dest when that happens.
            switch((int)val1) {
            case 0:
                ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case 1:
                ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case 2:
                ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(dest, val1);
                break;
            }
            var val2 = obj.Text;
            if(val2 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val2, dest);
            }
            val2 = obj.Link;
            if(val2 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val2, dest);
            }
        }
        /// <summary>
        /// Reads a call-to-action. tmp is declared outside the loop and set on each field 1, so
        /// when field 1 appears twice the later value wins.
        /// </summary>
        private static TorneVik.Common.News.NewsItemCtaDto Read(TorneVik.Common.News.NewsItemCtaDto obj, ProtoBuf.ProtoReader source) {
            int num;
            TorneVik.Common.News.NewsItemCtaType tmp = default;
            while((num = source.ReadFieldHeader()) > 0) {
                int val;
                if(num == 1) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemCtaDto newtype = new TorneVik.Common.News.NewsItemCtaDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    val = source.ReadInt32();
                    // Wire value 0 maps to Bet, 1 to Play and 2 to Receive, matching the writer.
                    // An unknown number such as 3 goes to ThrowEnumException and is not stored as
                    // an undefined enum value.
                    switch(val) {
                    case 0:
                        tmp = TorneVik.Common.News.NewsItemCtaType.Bet;
                        break;
                    case 1:
                        tmp = TorneVik.Common.News.NewsItemCtaType.Play;
                        break;
                    case 2:
                        tmp = TorneVik.Common.News.NewsItemCtaType.Receive;
                        break;
                    default:
                        source.ThrowEnumException(typeof(TorneVik.Common.News.NewsItemCtaType), val);
                        break;
                    }
                    obj.Type = tmp;
                } else if(num == 2) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemCtaDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemCtaDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    var val0 = source.ReadString();
                    // A null string keeps the existing Text. The same rule holds for Link in field
                    // 3.
                    if(val0 != null)
                        obj.Text = val0;
                } else if(num == 3) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemCtaDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemCtaDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    var val0 = source.ReadString();
                    if(val0 != null)
                        obj.Link = val0;
                } else {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemCtaDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemCtaDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    // Unknown fields are skipped as in the other readers, after the instance has
                    // been created and registered.
                    source.SkipField();
                }
            }
            // A call-to-action with no fields still yields an instance here, with Type left at its
            // default.
            if(obj is null) {
                TorneVik.Common.News.NewsItemCtaDto newtype = default;
                newtype = new TorneVik.Common.News.NewsItemCtaDto();
                ProtoBuf.ProtoReader.NoteObject(newtype, source);
                obj = newtype;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a lone NewsItemCtaType as field 1, with the same 0 to 2 mapping and exception as
        /// the Type field of the call-to-action writer.
        /// </summary>
        private static void Write(TorneVik.Common.News.NewsItemCtaType obj, ProtoBuf.ProtoWriter source) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, source);
            switch((int)obj) {
            case 0:
                ProtoBuf.ProtoWriter.WriteInt32(0, source);
                break;
            case 1:
                ProtoBuf.ProtoWriter.WriteInt32(1, source);
                break;
            case 2:
                ProtoBuf.ProtoWriter.WriteInt32(2, source);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(source, obj);
                break;
            }
        }
        /// <summary>
        /// Reads a bare NewsItemCtaType value. obj is not used because an enum has nothing to
        /// merge, and the result depends only on the int that is read.
        /// </summary>
        private static TorneVik.Common.News.NewsItemCtaType Read(TorneVik.Common.News.NewsItemCtaType obj, ProtoBuf.ProtoReader source) {
            TorneVik.Common.News.NewsItemCtaType tmp = default;
            int val = source.ReadInt32();
            switch(val) {
            case 0:
                tmp = TorneVik.Common.News.NewsItemCtaType.Bet;
                break;
            case 1:
                tmp = TorneVik.Common.News.NewsItemCtaType.Play;
                break;
            case 2:
                tmp = TorneVik.Common.News.NewsItemCtaType.Receive;
                break;
            default:
                source.ThrowEnumException(typeof(TorneVik.Common.News.NewsItemCtaType), val);
                break;
            }
            return tmp;
        }
        
        /// <summary>
        /// Writes a NewsItemDto as fields 1 to 14 in ascending order. String and nested fields are
        /// written only when non-null, and Type, StartDate, EndDate and Order are written every
        /// time.
        /// </summary>
        private static void Write(TorneVik.Common.News.NewsItemDto obj, ProtoBuf.ProtoWriter dest) {
            // As with the other message writers, a subclass instance is refused and obj must be
            // non-null.
            if(((object)obj).GetType() != typeof(TorneVik.Common.News.NewsItemDto))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.News.NewsItemDto), ((object)obj).GetType());
            string val1 = obj.Id;
            if(val1 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val1, dest);
            }
            var val2 = obj.Type;
            // Type is written even when it holds the member with value 0, and it is restricted to
            // the integer values 0 to 2 like the other enums here.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            switch((int)val2) {
            case 0:
                ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case 1:
                ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case 2:
                ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(dest, val2);
                break;
            }
            val1 = obj.Title;
            if(val1 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val1, dest);
            }
            val1 = obj.SubTitle;
            if(val1 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val1, dest);
            }
            // The category is written only when present. StartSubItem and EndSubItem put a length
            // prefix around whatever the category Write overload produces.
            TorneVik.Common.News.NewsItemCategoryDto val3 = obj.Category;
            if(val3 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(val3, dest);
                Write(val3, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            val1 = obj.Description;
            if(val1 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val1, dest);
            }
            val1 = obj.ThumbnailUrl;
            if(val1 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val1, dest);
            }
            val1 = obj.BannerUrl;
            if(val1 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val1, dest);
            }
            // Each call-to-action becomes its own field-9 entry, as a repeated message field is
            // written unpacked. An empty list writes nothing, just as null does.
            var val4 = obj.Ctas;
            if(val4 != null) {
                var tmp = val4;
                foreach(var elem in tmp) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
                    var token = ProtoBuf.ProtoWriter.StartSubItem(elem, dest);
                    Write(elem, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            // Content is written through the content Write overload inside its own sub-item
            // framing, so its fields 1 to 6 do not clash with this message's numbers.
            TorneVik.Common.News.NewsItemContentDto val5 = obj.Content;
            if(val5 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(val5, dest);
                Write(val5, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // StartDate and EndDate are written every time, so a default DateTime goes on the wire
            // as well. Both use the same nested BclHelpers encoding as the countdown dates.
            var val6 = obj.StartDate;
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
            ProtoBuf.BclHelpers.WriteDateTime(val6, dest);
            var val7 = obj.EndDate;
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);
            ProtoBuf.BclHelpers.WriteDateTime(val7, dest);
            // The countdown is written as field 13 through the countdown writer above, and only
            // when Countdown is non-null.
            TorneVik.Common.News.NewsItemCountdownDto val8 = obj.Countdown;
            if(val8 != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(val8, dest);
                Write(val8, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // Order is always written as field 14, so 0 still takes a header and one byte. A
            // negative Order takes ten bytes as a varint because int32 values are sign-extended on
            // the wire.
            var val9 = obj.Order;
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(val9, dest);
        }
        /// <summary>
        /// Reads a NewsItemDto and merges into obj when one is given. Each field number 1 to 14
        /// maps to one property, and any other number is skipped.
        /// </summary>
        private static TorneVik.Common.News.NewsItemDto Read(TorneVik.Common.News.NewsItemDto obj, ProtoBuf.ProtoReader source) {
            int num;
            TorneVik.Common.News.NewsItemType tmp = default;
            while((num = source.ReadFieldHeader()) > 0) {
                string local;
                if(num == 1) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    local = source.ReadString();
                    if(local != null)
                        obj.Id = local;
                } else if(num == 2) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    int val5 = source.ReadInt32();
                    // Wire value 0 maps to Article, 1 to Promotion and 2 to Event. Any other
                    // number goes to ThrowEnumException. tmp lives outside the loop, so a repeated
                    // field 2 leaves the last value.
                    switch(val5) {
                    case 0:
                        tmp = TorneVik.Common.News.NewsItemType.Article;
                        break;
                    case 1:
                        tmp = TorneVik.Common.News.NewsItemType.Promotion;
                        break;
                    case 2:
                        tmp = TorneVik.Common.News.NewsItemType.Event;
                        break;
                    default:
                        source.ThrowEnumException(typeof(TorneVik.Common.News.NewsItemType), val5);
                        break;
                    }
                    obj.Type = tmp;
                } else if(num == 3) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    local = source.ReadString();
                    if(local != null)
                        obj.Title = local;
                } else if(num == 4) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    local = source.ReadString();
                    if(local != null)
                        obj.SubTitle = local;
                } else if(num == 5) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    // The current Category is passed to the category Read overload as the object
                    // to fill, and the returned object is stored back when it is non-null.
                    var obj0 = obj.Category;
                    // The sub-item token has to be passed back to EndSubItem after the nested
                    // read, so the outer loop resumes exactly after the category's bytes.
                    var token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal = Read(obj0, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    var oldVal = newVal;
                    if(oldVal != null)
                        obj.Category = oldVal;
                } else if(num == 6) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    local = source.ReadString();
                    if(local != null)
                        obj.Description = local;
                } else if(num == 7) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    local = source.ReadString();
                    if(local != null)
                        obj.ThumbnailUrl = local;
                } else if(num == 8) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    local = source.ReadString();
                    if(local != null)
                        obj.BannerUrl = local;
                } else if(num == 9) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    // Ctas follows the same append-or-create rule as the content reader's lists.
                    // An existing list gains new entries in place, and a null list is replaced by
                    // a new one.
                    var val14 = obj.Ctas;
                    var oldVal = val14;
                    if(val14 is null)
                        val14 = new System.Collections.Generic.List<TorneVik.Common.News.NewsItemCtaDto>();
                    var fieldNum = source.FieldNumber;
                    do {
                        var token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each call-to-action is built fresh from default by the Read overload
                        // above, which always returns an instance.
                        var item = Read(default(TorneVik.Common.News.NewsItemCtaDto), source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        val14.Add(item);
                    } while(source.TryReadFieldHeader(fieldNum));
                    oldVal = oldVal == val14 ? null : val14;
                    if(oldVal != null)
                        obj.Ctas = oldVal;
                } else if(num == 10) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    // Content is passed to the content Read above, which fills the existing
                    // instance when there is one and never returns null. A second field 10
                    // therefore adds to the first one's content and does not replace it.
                    var obj0 = obj.Content;
                    var token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal = Read(obj0, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    var oldVal = newVal;
                    if(oldVal != null)
                        obj.Content = oldVal;
                } else if(num == 11) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    // ReadDateTime decodes the nested timestamp that WriteDateTime produced for
                    // field 11. A missing field leaves StartDate as it was.
                    var val20 = ProtoBuf.BclHelpers.ReadDateTime(source);
                    obj.StartDate = val20;
                } else if(num == 12) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    var val22 = ProtoBuf.BclHelpers.ReadDateTime(source);
                    obj.EndDate = val22;
                } else if(num == 13) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    // Countdown is read by the countdown Read above, which merges into the
                    // existing instance or creates one, so the null check below always passes.
                    var obj0 = obj.Countdown;
                    var token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal = Read(obj0, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    var oldVal = newVal;
                    if(oldVal != null)
                        obj.Countdown = oldVal;
                } else if(num == 14) {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    // Order takes the last field 14 on the wire. When the field is absent, a new
                    // instance keeps the type's default value.
                    var val29 = source.ReadInt32();
                    obj.Order = val29;
                } else {
                    if(obj is null) {
                        TorneVik.Common.News.NewsItemDto newtype = default;
                        newtype = new TorneVik.Common.News.NewsItemDto();
                        ProtoBuf.ProtoReader.NoteObject(newtype, source);
                        obj = newtype;
                    }
                    source.SkipField();
                }
            }
            // An empty NewsItemDto message still returns a registered instance rather than null.
            if(obj is null) {
                TorneVik.Common.News.NewsItemDto newtype = default;
                newtype = new TorneVik.Common.News.NewsItemDto();
                ProtoBuf.ProtoReader.NoteObject(newtype, source);
                obj = newtype;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a lone NewsItemStatus as field 1, with only the integer values 0 to 2 allowed and
        /// any other value passed to ThrowEnumException.
        /// </summary>
        private static void Write(TorneVik.Common.News.NewsItemStatus obj, ProtoBuf.ProtoWriter source) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, source);
            switch((int)obj) {
            case 0:
                ProtoBuf.ProtoWriter.WriteInt32(0, source);
                break;
            case 1:
                ProtoBuf.ProtoWriter.WriteInt32(1, source);
                break;
            case 2:
                ProtoBuf.ProtoWriter.WriteInt32(2, source);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(source, obj);
                break;
            }
        }
        /// <summary>
        /// Wire value 0 maps to Draft, 1 to Active and 2 to Expired. An unknown number goes to
        /// ThrowEnumException, and obj is not used.
        /// </summary>
        private static TorneVik.Common.News.NewsItemStatus Read(TorneVik.Common.News.NewsItemStatus obj, ProtoBuf.ProtoReader source) {
            TorneVik.Common.News.NewsItemStatus tmp = default;
            int val = source.ReadInt32();
            switch(val) {
            case 0:
                tmp = TorneVik.Common.News.NewsItemStatus.Draft;
                break;
            case 1:
                tmp = TorneVik.Common.News.NewsItemStatus.Active;
                break;
            case 2:
                tmp = TorneVik.Common.News.NewsItemStatus.Expired;
                break;
            default:
                source.ThrowEnumException(typeof(TorneVik.Common.News.NewsItemStatus), val);
                break;
            }
            return tmp;
        }
        
        /// <summary>
        /// Writes a lone NewsItemType as field 1 with the same 0 to 2 mapping that the NewsItemDto
        /// writer uses for its Type field.
        /// </summary>
        private static void Write(TorneVik.Common.News.NewsItemType obj, ProtoBuf.ProtoWriter source) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, source);
            switch((int)obj) {
            case 0:
                ProtoBuf.ProtoWriter.WriteInt32(0, source);
                break;
            case 1:
                ProtoBuf.ProtoWriter.WriteInt32(1, source);
                break;
            case 2:
                ProtoBuf.ProtoWriter.WriteInt32(2, source);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(source, obj);
                break;
            }
        }
        /// <summary>
        /// Reads a bare NewsItemType with the same mapping as field 2 of the NewsItemDto reader: 0
        /// to Article, 1 to Promotion and 2 to Event, throwing on anything else.
        /// </summary>
        private static TorneVik.Common.News.NewsItemType Read(TorneVik.Common.News.NewsItemType obj, ProtoBuf.ProtoReader source) {
            TorneVik.Common.News.NewsItemType tmp = default;
            int val = source.ReadInt32();
            switch(val) {
            case 0:
                tmp = TorneVik.Common.News.NewsItemType.Article;
                break;
            case 1:
                tmp = TorneVik.Common.News.NewsItemType.Promotion;
                break;
            case 2:
                tmp = TorneVik.Common.News.NewsItemType.Event;
                break;
            default:
                source.ThrowEnumException(typeof(TorneVik.Common.News.NewsItemType), val);
                break;
            }
            return tmp;
        }
    }
}
