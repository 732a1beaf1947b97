/*
 * Converts news feeds, image asset catalogues, their shared success/error response envelopes and
 * gifting claim requests to and from the protocol buffer wire format, using protobuf-net's
 * ProtoWriter and ProtoReader. Each type has a Write overload and a matching Read overload. A
 * nested message is handled by calling the overload for the child type between StartSubItem and
 * EndSubItem, so an envelope recurses into its payload, which recurses into its list items. Every
 * Read loops over field headers until the current message ends, creates its target lazily, and
 * merges into any instance it was handed. Reads skip unrecognised fields, and Write emits nothing
 * for null reference fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using News = TorneVik.Common.News;
using ResponseOfNewsResponse = TorneVik.Common.Response<TorneVik.Common.News.NewsResponse>;
using ImageAsset = TorneVik.Common.ImageAsset;
using ResponseOfImageAssetResponse = TorneVik.Common.Response<TorneVik.Common.ImageAsset.ImageAssetResponse>;
using Gifting = TorneVik.Common.Gifting;
namespace Pantheon.Client
{
    public sealed partial class Serializers  : TypeModel {
        #region Read/Write Methods
        /// <summary>
        /// Writes the featured item as field 1 and each list entry as a separate field 2, each
        /// length-prefixed. The exact-type check makes a subclass instance throw instead of being
        /// written with the base layout.
        /// </summary>
        private static void Write(News.NewsResponse obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(News.NewsResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(News.NewsResponse), ((object)obj).GetType());
        var tmp0 = obj.Featured;
        // A null Featured writes nothing, so a reader leaves the property at whatever it already
        // holds.
        if(tmp0!=null){ ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        // StartSubItem and EndSubItem must bracket the nested Write so the writer can record the
        // byte length of the child message; the token ties the two calls together.
        SubItemToken token = ProtoWriter.StartSubItem(tmp0, writer);
        Write(tmp0, writer);
        ProtoWriter.EndSubItem(token, writer);
        }var tmp1 = obj.Items;
        if(tmp1!=null){List<News.UserNewsItemDto> tmp2 = tmp1;
            // Items are not packed: a list of three becomes three field-2 records in a row. An
            // empty list produces no bytes at all, which reads back the same as null.
            foreach(var tmp3 in tmp2){ ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp3, writer);
        Write(tmp3, writer);
        ProtoWriter.EndSubItem(token, writer);
        }}
        }
        /// <summary>
        /// Reads fields until ReadFieldHeader returns zero, which marks the end of the enclosing
        /// sub-message or stream. When obj is null, the instance is created on the first field and
        /// registered with NoteObject. If no field arrives, it is created after the loop, so the
        /// result is never null.
        /// </summary>
        private static News.NewsResponse Read(News.NewsResponse obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new News.NewsResponse(), reader);
// Passing the current Featured into Read merges the incoming bytes into it rather than replacing
// it; Read creates a new item only when Featured is null.
var tmp0 = obj.Featured;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read(tmp0, reader);
            ProtoReader.EndSubItem(token, reader);
            if(tmp4!=null) obj.Featured = tmp4;
continue;}case 2:{if((object)obj==null) ProtoReader.NoteObject(obj = new News.NewsResponse(), reader);
// tmp2 keeps the original list reference, so the code can tell afterwards whether a new list had
// to be created.
var tmp1 = obj.Items;
            var tmp2 = tmp1;
            if(tmp1==null) tmp1 = new List<News.UserNewsItemDto>();
            // Consecutive records with the same field number are consumed in one pass.
            // TryReadFieldHeader advances only when the next header is also field 2, and leaves
            // any other field for the outer switch.
            var tmp3 = reader.FieldNumber;
            do {SubItemToken token = ProtoReader.StartSubItem(reader);
            // Each element is read into a fresh item by passing null, so elements never merge with
            // one another.
            var tmp4 = Read((News.UserNewsItemDto)null, reader);
            ProtoReader.EndSubItem(token, reader);
            tmp1.Add(tmp4);
            } while(reader.TryReadFieldHeader(tmp3));
            // Worked case: if Items was null, tmp2 is null and tmp1 is the new list, so they
            // differ and the new list is assigned. If Items already existed, the elements were
            // appended to it in place, tmp2 becomes null and no assignment happens. A later run of
            // field 2 in the same message appends to the same list.
            tmp2 = ReferenceEquals(tmp2, tmp1) ? null : tmp1;
            if(tmp2!=null) obj.Items = tmp2;
// Unknown field numbers are skipped, so messages that carry extra fields still read.
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new News.NewsResponse(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new News.NewsResponse(), reader);
return obj;}
        /// <summary>
        /// This is the shared response envelope, and ResponseOfImageAssetResponse below has the identical layout. Field
        /// numbers must stay in step between the two.
        /// </summary>
        private static void Write(ResponseOfNewsResponse obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(ResponseOfNewsResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(ResponseOfNewsResponse), ((object)obj).GetType());
        // Error is field 1, written as a nested message and only when present.
        var tmp0 = obj.Error;
        if(tmp0!=null){ ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp0, writer);
        Write(tmp0, writer);
        ProtoWriter.EndSubItem(token, writer);
        }var tmp1 = obj.IsSuccess;
            // IsSuccess is written unconditionally, so false still puts a field-2 varint of 0 on
            // the wire.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteBoolean(tmp1, writer);
        var tmp2 = obj.Trace;
        if(tmp2!=null){ ProtoWriter.WriteFieldHeader(3, WireType.String, writer); ProtoWriter.WriteString(tmp2, writer);
        }var tmp3 = obj.Data;
        // The payload goes at field 101, apart from the envelope's own fields 1 to 3.
        if(tmp3!=null){ ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp3, writer);
        Write(tmp3, writer);
        ProtoWriter.EndSubItem(token, writer);
        }
        }
        /// <summary>
        /// Reads the envelope field by field. Error and Data merge into existing instances, while
        /// IsSuccess and Trace are overwritten whenever their fields appear.
        /// </summary>
        private static ResponseOfNewsResponse Read(ResponseOfNewsResponse obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new ResponseOfNewsResponse(), reader);
var tmp0 = obj.Error;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read(tmp0, reader);
            ProtoReader.EndSubItem(token, reader);
            if(tmp4!=null) obj.Error = tmp4;
continue;}case 2:{if((object)obj==null) ProtoReader.NoteObject(obj = new ResponseOfNewsResponse(), reader);
var tmp1 = default(bool);
            tmp1 = reader.ReadBoolean();
            obj.IsSuccess = tmp1;
continue;}case 3:{if((object)obj==null) ProtoReader.NoteObject(obj = new ResponseOfNewsResponse(), reader);
var tmp2 = default(string);
            // A present string field replaces Trace; an absent field leaves it unchanged.
            if((tmp2 = reader.ReadString())!=null) obj.Trace = tmp2;
continue;}case 101:{if((object)obj==null) ProtoReader.NoteObject(obj = new ResponseOfNewsResponse(), reader);
var tmp3 = obj.Data;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read(tmp3, reader);
            ProtoReader.EndSubItem(token, reader);
            if(tmp4!=null) obj.Data = tmp4;
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new ResponseOfNewsResponse(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new ResponseOfNewsResponse(), reader);
return obj;}
        /// <summary>
        /// Status is always written as field 1, while Config and the optional byte are omitted when
        /// null.
        /// </summary>
        private static void Write(News.UserNewsItemDto obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(News.UserNewsItemDto)) TypeModel.ThrowUnexpectedSubtype(typeof(News.UserNewsItemDto), ((object)obj).GetType());
        var tmp0 = obj.Status;
            // The enum is mapped explicitly to wire values New=0, Shown=1 and Clicked=2. Any other
            // value, such as one cast from an integer, throws rather than writing an undefined
            // number. The reader uses the same table, so both sides must change together.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);switch(tmp0){case News.NewsItemStatus.New: ProtoWriter.WriteInt32((int) 0, writer); break;
case News.NewsItemStatus.Shown: ProtoWriter.WriteInt32((int) 1, writer); break;
case News.NewsItemStatus.Clicked: ProtoWriter.WriteInt32((int) 2, writer); break;
default: ProtoWriter.ThrowEnumException(writer, tmp0); break;
}
        var tmp1 = obj.Config;
        if(tmp1!=null){ ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp1, writer);
        Write(tmp1, writer);
        ProtoWriter.EndSubItem(token, writer);
        }byte? tmp2 = obj.NthLoginPopupTrigger;
        // Only a byte? that has a value is written, so a null trigger and an absent field read
        // back the same.
        if(tmp2!=null){ ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteByte(tmp2.GetValueOrDefault(), writer);
        }
        }
        private static News.UserNewsItemDto Read(News.UserNewsItemDto obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new News.UserNewsItemDto(), reader);
var tmp0 = default(News.NewsItemStatus);
            // The raw integer is read first and then translated through the same 0/1/2 table. For
            // example, 1 becomes Shown, while 3 throws.
            var tmp3 = reader.ReadInt32();
            switch(tmp3){case 0: tmp0 = News.NewsItemStatus.New; break;
case 1: tmp0 = News.NewsItemStatus.Shown; break;
case 2: tmp0 = News.NewsItemStatus.Clicked; break;
default: reader.ThrowEnumException(typeof(News.NewsItemStatus), tmp3); break;
}
            obj.Status = tmp0;
continue;}case 2:{if((object)obj==null) ProtoReader.NoteObject(obj = new News.UserNewsItemDto(), reader);
var tmp1 = obj.Config;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read(tmp1, reader);
            ProtoReader.EndSubItem(token, reader);
            if(tmp4!=null) obj.Config = tmp4;
continue;}case 3:{if((object)obj==null) ProtoReader.NoteObject(obj = new News.UserNewsItemDto(), reader);
// The wire value is read as a byte and wrapped, so the property becomes non-null whenever field 3
// is present.
var tmp2 = new byte?(reader.ReadByte());
            obj.NthLoginPopupTrigger = tmp2;
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new News.UserNewsItemDto(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new News.UserNewsItemDto(), reader);
return obj;}
        /// <summary>
        /// Writes the three strings as fields 1 to 3 and skips null ones; an empty string is still
        /// written.
        /// </summary>
        private static void Write(ImageAsset.ImageAssetDto obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(ImageAsset.ImageAssetDto)) TypeModel.ThrowUnexpectedSubtype(typeof(ImageAsset.ImageAssetDto), ((object)obj).GetType());
        var tmp0 = obj.AssetType;
        if(tmp0!=null){ ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(tmp0, writer);
        }var tmp1 = obj.Key;
        if(tmp1!=null){ ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(tmp1, writer);
        }var tmp2 = obj.Url;
        if(tmp2!=null){ ProtoWriter.WriteFieldHeader(3, WireType.String, writer); ProtoWriter.WriteString(tmp2, writer);
        }
        }
        /// <summary>
        /// Each string field overwrites the matching property when present; a missing field keeps
        /// whatever obj held.
        /// </summary>
        private static ImageAsset.ImageAssetDto Read(ImageAsset.ImageAssetDto obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new ImageAsset.ImageAssetDto(), reader);
var tmp0 = default(string);
            if((tmp0 = reader.ReadString())!=null) obj.AssetType = tmp0;
continue;}case 2:{if((object)obj==null) ProtoReader.NoteObject(obj = new ImageAsset.ImageAssetDto(), reader);
var tmp1 = default(string);
            if((tmp1 = reader.ReadString())!=null) obj.Key = tmp1;
continue;}case 3:{if((object)obj==null) ProtoReader.NoteObject(obj = new ImageAsset.ImageAssetDto(), reader);
var tmp2 = default(string);
            if((tmp2 = reader.ReadString())!=null) obj.Url = tmp2;
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new ImageAsset.ImageAssetDto(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new ImageAsset.ImageAssetDto(), reader);
return obj;}
        /// <summary>
        /// Writes the type and version strings as fields 1 and 2, then one length-prefixed field-3
        /// record per asset, using the ImageAssetDto writer for each.
        /// </summary>
        private static void Write(ImageAsset.ImageAssetResponse obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(ImageAsset.ImageAssetResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(ImageAsset.ImageAssetResponse), ((object)obj).GetType());
        var tmp0 = obj.AssetType;
        if(tmp0!=null){ ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(tmp0, writer);
        }var tmp1 = obj.Version;
        if(tmp1!=null){ ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(tmp1, writer);
        }var tmp2 = obj.ImageAssets;
        if(tmp2!=null){List<ImageAsset.ImageAssetDto> tmp3 = tmp2;
            foreach(var tmp4 in tmp3){ ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp4, writer);
        Write(tmp4, writer);
        ProtoWriter.EndSubItem(token, writer);
        }}
        }
        /// <summary>
        /// Assets are gathered the same way as NewsResponse.Items: runs of field 3 append to the
        /// existing list, or to a new list that is assigned only when it was created here.
        /// </summary>
        private static ImageAsset.ImageAssetResponse Read(ImageAsset.ImageAssetResponse obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new ImageAsset.ImageAssetResponse(), reader);
var tmp0 = default(string);
            if((tmp0 = reader.ReadString())!=null) obj.AssetType = tmp0;
continue;}case 2:{if((object)obj==null) ProtoReader.NoteObject(obj = new ImageAsset.ImageAssetResponse(), reader);
var tmp1 = default(string);
            if((tmp1 = reader.ReadString())!=null) obj.Version = tmp1;
continue;}case 3:{if((object)obj==null) ProtoReader.NoteObject(obj = new ImageAsset.ImageAssetResponse(), reader);
var tmp2 = obj.ImageAssets;
            var tmp3 = tmp2;
            if(tmp2==null) tmp2 = new List<ImageAsset.ImageAssetDto>();
            var tmp4 = reader.FieldNumber;
            do {SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp5 = Read((ImageAsset.ImageAssetDto)null, reader);
            ProtoReader.EndSubItem(token, reader);
            tmp2.Add(tmp5);
            } while(reader.TryReadFieldHeader(tmp4));
            // Comparing references tells a newly created list, which must be assigned, from an
            // existing one already filled in place.
            tmp3 = ReferenceEquals(tmp3, tmp2) ? null : tmp2;
            if(tmp3!=null) obj.ImageAssets = tmp3;
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new ImageAsset.ImageAssetResponse(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new ImageAsset.ImageAssetResponse(), reader);
return obj;}
        /// <summary>
        /// This has the same envelope layout as ResponseOfNewsResponse, with an image asset payload at field 101.
        /// </summary>
        private static void Write(ResponseOfImageAssetResponse obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(ResponseOfImageAssetResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(ResponseOfImageAssetResponse), ((object)obj).GetType());
        // Error at field 1 and the always-present IsSuccess at field 2 match the news envelope
        // writer exactly.
        var tmp0 = obj.Error;
        if(tmp0!=null){ ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp0, writer);
        Write(tmp0, writer);
        ProtoWriter.EndSubItem(token, writer);
        }var tmp1 = obj.IsSuccess;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteBoolean(tmp1, writer);
        var tmp2 = obj.Trace;
        if(tmp2!=null){ ProtoWriter.WriteFieldHeader(3, WireType.String, writer); ProtoWriter.WriteString(tmp2, writer);
        }var tmp3 = obj.Data;
        // Data is written through the ImageAssetResponse writer above, so an envelope nests three
        // levels deep: envelope, response and each asset.
        if(tmp3!=null){ ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp3, writer);
        Write(tmp3, writer);
        ProtoWriter.EndSubItem(token, writer);
        }
        }
        /// <summary>
        /// Matches the news envelope reader; field 101 is decoded with the ImageAssetResponse
        /// reader and merged into any Data already present.
        /// </summary>
        private static ResponseOfImageAssetResponse Read(ResponseOfImageAssetResponse obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new ResponseOfImageAssetResponse(), reader);
var tmp0 = obj.Error;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read(tmp0, reader);
            ProtoReader.EndSubItem(token, reader);
            if(tmp4!=null) obj.Error = tmp4;
continue;}case 2:{if((object)obj==null) ProtoReader.NoteObject(obj = new ResponseOfImageAssetResponse(), reader);
var tmp1 = default(bool);
            tmp1 = reader.ReadBoolean();
            obj.IsSuccess = tmp1;
continue;}case 3:{if((object)obj==null) ProtoReader.NoteObject(obj = new ResponseOfImageAssetResponse(), reader);
var tmp2 = default(string);
            if((tmp2 = reader.ReadString())!=null) obj.Trace = tmp2;
continue;}case 101:{if((object)obj==null) ProtoReader.NoteObject(obj = new ResponseOfImageAssetResponse(), reader);
var tmp3 = obj.Data;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read(tmp3, reader);
            ProtoReader.EndSubItem(token, reader);
            if(tmp4!=null) obj.Data = tmp4;
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new ResponseOfImageAssetResponse(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new ResponseOfImageAssetResponse(), reader);
return obj;}
        /// <summary>
        /// User ids are written unpacked, one field-1 varint per id; for ids 5 and 7 the output is
        /// two consecutive field-1 records. A null or empty list writes nothing.
        /// </summary>
        private static void Write(Gifting.FacebookGiftingClaimRequest obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(Gifting.FacebookGiftingClaimRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(Gifting.FacebookGiftingClaimRequest), ((object)obj).GetType());
        var tmp0 = obj.UserIds;
        if(tmp0!=null){List<int> tmp1 = tmp0;
            foreach(var tmp2 in tmp1){ ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32(tmp2, writer);
        }}
        }
        /// <summary>
        /// Accepts field 1 in either packed or unpacked form, so data from writers that pack
        /// repeated integers also reads.
        /// </summary>
        private static Gifting.FacebookGiftingClaimRequest Read(Gifting.FacebookGiftingClaimRequest obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new Gifting.FacebookGiftingClaimRequest(), reader);
var tmp0 = obj.UserIds;
            var tmp1 = tmp0;
            if(tmp0==null) tmp0 = new List<int>();
            // A length-delimited field 1 is a packed block, and every varint inside it is read
            // until HasSubValue reports that the block is exhausted.
            if(reader.WireType == WireType.String) {SubItemToken tmp2 = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Variant, reader)) tmp0.Add(reader.ReadInt32());
                ProtoReader.EndSubItem(tmp2, reader);
            } else {var tmp3 = reader.FieldNumber;
                // In the unpacked form each id has its own header, and the loop continues while
                // the next header is also field 1.
                do {tmp0.Add(reader.ReadInt32());
                } while (reader.TryReadFieldHeader(tmp3));
            }
            tmp1 = ReferenceEquals(tmp1, tmp0) ? null : tmp0;
            if(tmp1!=null) obj.UserIds = tmp1;
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new Gifting.FacebookGiftingClaimRequest(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new Gifting.FacebookGiftingClaimRequest(), reader);
return obj;}
        #endregion
    }
}
