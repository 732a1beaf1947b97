using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using X = TorneVik.Common.News;
using Y = TorneVik.Common.Response<TorneVik.Common.News.NewsResponse>;
using Z = TorneVik.Common.ImageAsset;
using YY = TorneVik.Common.Response<TorneVik.Common.ImageAsset.ImageAssetResponse>;
using W = TorneVik.Common.Gifting;
namespace Pantheon.Client
{
    public sealed partial class Serializers  : TypeModel {
        #region Read/Write Methods
        /// <summary>
        /// The exact type is required because only the fields of this class are written. A derived
        /// instance would silently lose its extra state, so it is rejected instead.
        /// </summary>
        private static void Write(X.NewsResponse obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(X.NewsResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(X.NewsResponse), ((object)obj).GetType());
        var tmp0 = obj.Featured;
        if(tmp0!=null){ ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp0, writer);
        Write(tmp0, writer);
        ProtoWriter.EndSubItem(token, writer);
        }var tmp1 = obj.Items;
        // An empty list writes no fields, so it reads back as null, or leaves the target's list
        // untouched.
        if(tmp1!=null){List<X.UserNewsItemDto> tmp2 = tmp1;
            foreach(var tmp3 in tmp2){ ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp3, writer);
        Write(tmp3, writer);
        ProtoWriter.EndSubItem(token, writer);
        }}
        }
        /// <summary>
        /// Reads into obj when given, merging with its current values. Otherwise it creates the
        /// instance on the first field, so it is registered with NoteObject before any nested
        /// reads.
        /// </summary>
        private static X.NewsResponse Read(X.NewsResponse obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new X.NewsResponse(), reader);
// The existing Featured is passed down, so a second field 1 merges into it instead of replacing
// it.
var tmp0 = obj.Featured;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read(tmp0, reader);
            ProtoReader.EndSubItem(token, reader);
            if(tmp4!=null) obj.Featured = tmp4;
continue;}case 2:{if((object)obj==null) ProtoReader.NoteObject(obj = new X.NewsResponse(), reader);
var tmp1 = obj.Items;
            var tmp2 = tmp1;
            if(tmp1==null) tmp1 = new List<X.UserNewsItemDto>();
            var tmp3 = reader.FieldNumber;
            // Consecutive entries with the same field number are consumed in one pass. A later,
            // non-adjacent run re-enters this case and appends again.
            do {SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read((X.UserNewsItemDto)null, reader);
            ProtoReader.EndSubItem(token, reader);
            tmp1.Add(tmp4);
            } while(reader.TryReadFieldHeader(tmp3));
            // The setter runs only when a fresh list was created. An existing list was already
            // filled in place, so decoded items are appended to whatever it held rather than
            // replacing it.
            tmp2 = ReferenceEquals(tmp2, tmp1) ? null : tmp1;
            if(tmp2!=null) obj.Items = tmp2;
// Unknown fields are skipped and discarded, so writing this object again drops them.
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new X.NewsResponse(), reader);
reader.SkipField();
continue;}}
// An empty message still yields a new instance, so this method never returns null.
if((object)obj==null) ProtoReader.NoteObject(obj = new X.NewsResponse(), reader);
return obj;}
        /// <summary>
        /// This is the shared response envelope, and YY below has the identical layout. Field
        /// numbers must stay in step between the two.
        /// </summary>
        private static void Write(Y obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(Y)) TypeModel.ThrowUnexpectedSubtype(typeof(Y), ((object)obj).GetType());
        var tmp0 = obj.Error;
        if(tmp0!=null){ ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp0, writer);
        Write(tmp0, writer);
        ProtoWriter.EndSubItem(token, writer);
        }var tmp1 = obj.IsSuccess;
            // IsSuccess is written even when false, so the field is always present on the wire.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteBoolean(tmp1, writer);
        var tmp2 = obj.Trace;
        if(tmp2!=null){ ProtoWriter.WriteFieldHeader(3, WireType.String, writer); ProtoWriter.WriteString(tmp2, writer);
        }var tmp3 = obj.Data;
        // Data sits at field 101, clear of the envelope fields 1 to 3. Its key is (101 << 3) | 2 =
        // 810, which needs two varint bytes (0xAA 0x06), while fields 1 to 15 need one.
        if(tmp3!=null){ ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp3, writer);
        Write(tmp3, writer);
        ProtoWriter.EndSubItem(token, writer);
        }
        }
        private static Y Read(Y obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new Y(), reader);
var tmp0 = obj.Error;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read(tmp0, reader);
            ProtoReader.EndSubItem(token, reader);
            if(tmp4!=null) obj.Error = tmp4;
continue;}case 2:{if((object)obj==null) ProtoReader.NoteObject(obj = new Y(), reader);
var tmp1 = default(bool);
            // A repeated field 2 overwrites the value, so the last one wins.
            tmp1 = reader.ReadBoolean();
            obj.IsSuccess = tmp1;
continue;}case 3:{if((object)obj==null) ProtoReader.NoteObject(obj = new Y(), reader);
var tmp2 = default(string);
            if((tmp2 = reader.ReadString())!=null) obj.Trace = tmp2;
continue;}case 101:{if((object)obj==null) ProtoReader.NoteObject(obj = new Y(), reader);
var tmp3 = obj.Data;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read(tmp3, reader);
            ProtoReader.EndSubItem(token, reader);
            if(tmp4!=null) obj.Data = tmp4;
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new Y(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new Y(), reader);
return obj;}
        private static void Write(X.UserNewsItemDto obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(X.UserNewsItemDto)) TypeModel.ThrowUnexpectedSubtype(typeof(X.UserNewsItemDto), ((object)obj).GetType());
        var tmp0 = obj.Status;
            // Status is always written, even when it is New (0). Any value outside the three
            // mapped members throws, so a new enum member needs a case here and in Read.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);switch(tmp0){case X.NewsItemStatus.New: ProtoWriter.WriteInt32((int) 0, writer); break;
case X.NewsItemStatus.Shown: ProtoWriter.WriteInt32((int) 1, writer); break;
case X.NewsItemStatus.Clicked: ProtoWriter.WriteInt32((int) 2, writer); break;
default: ProtoWriter.ThrowEnumException(writer, tmp0); break;
}
        var tmp1 = obj.Config;
        if(tmp1!=null){ ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp1, writer);
        Write(tmp1, writer);
        ProtoWriter.EndSubItem(token, writer);
        }byte? tmp2 = obj.NthLoginPopupTrigger;
        if(tmp2!=null){ ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteByte(tmp2.GetValueOrDefault(), writer);
        }
        }
        private static X.UserNewsItemDto Read(X.UserNewsItemDto obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new X.UserNewsItemDto(), reader);
var tmp0 = default(X.NewsItemStatus);
            var tmp3 = reader.ReadInt32();
            switch(tmp3){case 0: tmp0 = X.NewsItemStatus.New; break;
case 1: tmp0 = X.NewsItemStatus.Shown; break;
case 2: tmp0 = X.NewsItemStatus.Clicked; break;
// An unmapped number throws rather than being kept as a raw enum value.
default: reader.ThrowEnumException(typeof(X.NewsItemStatus), tmp3); break;
}
            obj.Status = tmp0;
continue;}case 2:{if((object)obj==null) ProtoReader.NoteObject(obj = new X.UserNewsItemDto(), reader);
var tmp1 = obj.Config;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read(tmp1, reader);
            ProtoReader.EndSubItem(token, reader);
            if(tmp4!=null) obj.Config = tmp4;
continue;}case 3:{if((object)obj==null) ProtoReader.NoteObject(obj = new X.UserNewsItemDto(), reader);
var tmp2 = new byte?(reader.ReadByte());
            obj.NthLoginPopupTrigger = tmp2;
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new X.UserNewsItemDto(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new X.UserNewsItemDto(), reader);
return obj;}
        private static void Write(Z.ImageAssetDto obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(Z.ImageAssetDto)) TypeModel.ThrowUnexpectedSubtype(typeof(Z.ImageAssetDto), ((object)obj).GetType());
        var tmp0 = obj.AssetType;
        if(tmp0!=null){ ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(tmp0, writer);
        }var tmp1 = obj.Key;
        if(tmp1!=null){ ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(tmp1, writer);
        }var tmp2 = obj.Url;
        if(tmp2!=null){ ProtoWriter.WriteFieldHeader(3, WireType.String, writer); ProtoWriter.WriteString(tmp2, writer);
        }
        }
        private static Z.ImageAssetDto Read(Z.ImageAssetDto obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new Z.ImageAssetDto(), reader);
var tmp0 = default(string);
            if((tmp0 = reader.ReadString())!=null) obj.AssetType = tmp0;
continue;}case 2:{if((object)obj==null) ProtoReader.NoteObject(obj = new Z.ImageAssetDto(), reader);
var tmp1 = default(string);
            if((tmp1 = reader.ReadString())!=null) obj.Key = tmp1;
continue;}case 3:{if((object)obj==null) ProtoReader.NoteObject(obj = new Z.ImageAssetDto(), reader);
var tmp2 = default(string);
            if((tmp2 = reader.ReadString())!=null) obj.Url = tmp2;
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new Z.ImageAssetDto(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new Z.ImageAssetDto(), reader);
return obj;}
        private static void Write(Z.ImageAssetResponse obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(Z.ImageAssetResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(Z.ImageAssetResponse), ((object)obj).GetType());
        var tmp0 = obj.AssetType;
        if(tmp0!=null){ ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(tmp0, writer);
        }var tmp1 = obj.Version;
        if(tmp1!=null){ ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(tmp1, writer);
        }var tmp2 = obj.ImageAssets;
        if(tmp2!=null){List<Z.ImageAssetDto> tmp3 = tmp2;
            foreach(var tmp4 in tmp3){ ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp4, writer);
        Write(tmp4, writer);
        ProtoWriter.EndSubItem(token, writer);
        }}
        }
        private static Z.ImageAssetResponse Read(Z.ImageAssetResponse obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new Z.ImageAssetResponse(), reader);
var tmp0 = default(string);
            if((tmp0 = reader.ReadString())!=null) obj.AssetType = tmp0;
continue;}case 2:{if((object)obj==null) ProtoReader.NoteObject(obj = new Z.ImageAssetResponse(), reader);
var tmp1 = default(string);
            if((tmp1 = reader.ReadString())!=null) obj.Version = tmp1;
continue;}case 3:{if((object)obj==null) ProtoReader.NoteObject(obj = new Z.ImageAssetResponse(), reader);
var tmp2 = obj.ImageAssets;
            var tmp3 = tmp2;
            if(tmp2==null) tmp2 = new List<Z.ImageAssetDto>();
            var tmp4 = reader.FieldNumber;
            do {SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp5 = Read((Z.ImageAssetDto)null, reader);
            ProtoReader.EndSubItem(token, reader);
            tmp2.Add(tmp5);
            } while(reader.TryReadFieldHeader(tmp4));
            tmp3 = ReferenceEquals(tmp3, tmp2) ? null : tmp2;
            if(tmp3!=null) obj.ImageAssets = tmp3;
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new Z.ImageAssetResponse(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new Z.ImageAssetResponse(), reader);
return obj;}
        /// <summary>
        /// This has the same envelope layout as Y, with an image asset payload at field 101.
        /// </summary>
        private static void Write(YY obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(YY)) TypeModel.ThrowUnexpectedSubtype(typeof(YY), ((object)obj).GetType());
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
        if(tmp3!=null){ ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(tmp3, writer);
        Write(tmp3, writer);
        ProtoWriter.EndSubItem(token, writer);
        }
        }
        private static YY Read(YY obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new YY(), reader);
var tmp0 = obj.Error;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read(tmp0, reader);
            ProtoReader.EndSubItem(token, reader);
            if(tmp4!=null) obj.Error = tmp4;
continue;}case 2:{if((object)obj==null) ProtoReader.NoteObject(obj = new YY(), reader);
var tmp1 = default(bool);
            tmp1 = reader.ReadBoolean();
            obj.IsSuccess = tmp1;
continue;}case 3:{if((object)obj==null) ProtoReader.NoteObject(obj = new YY(), reader);
var tmp2 = default(string);
            if((tmp2 = reader.ReadString())!=null) obj.Trace = tmp2;
continue;}case 101:{if((object)obj==null) ProtoReader.NoteObject(obj = new YY(), reader);
var tmp3 = obj.Data;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            var tmp4 = Read(tmp3, reader);
            ProtoReader.EndSubItem(token, reader);
            if(tmp4!=null) obj.Data = tmp4;
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new YY(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new YY(), reader);
return obj;}
        /// <summary>
        /// UserIds is written unpacked. A null or empty list writes nothing.
        /// </summary>
        private static void Write(W.FacebookGiftingClaimRequest obj, ProtoWriter writer){ if(((object)obj).GetType()!=typeof(W.FacebookGiftingClaimRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(W.FacebookGiftingClaimRequest), ((object)obj).GetType());
        var tmp0 = obj.UserIds;
        if(tmp0!=null){List<int> tmp1 = tmp0;
            // Each id gets its own header. A negative id is written as a ten-byte varint, for
            // example -1 takes ten bytes, because WriteInt32 sign-extends to 64 bits.
            foreach(var tmp2 in tmp1){ ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32(tmp2, writer);
        }}
        }
        private static W.FacebookGiftingClaimRequest Read(W.FacebookGiftingClaimRequest obj, ProtoReader reader){ int field;
while((field=reader.ReadFieldHeader())>0) switch(field){case 1:{if((object)obj==null) ProtoReader.NoteObject(obj = new W.FacebookGiftingClaimRequest(), reader);
var tmp0 = obj.UserIds;
            var tmp1 = tmp0;
            if(tmp0==null) tmp0 = new List<int>();
            // Repeated ints may arrive packed, as one length-delimited block of varints, or
            // unpacked, with one header per value. Both encodings are valid, so both are accepted
            // even though the writer only emits the unpacked form.
            if(reader.WireType == WireType.String) {SubItemToken tmp2 = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Variant, reader)) tmp0.Add(reader.ReadInt32());
                ProtoReader.EndSubItem(tmp2, reader);
            } else {var tmp3 = reader.FieldNumber;
                do {tmp0.Add(reader.ReadInt32());
                } while (reader.TryReadFieldHeader(tmp3));
            }
            // This assigns UserIds only when a new list was made here. Otherwise the ids were
            // appended to the caller's existing list.
            tmp1 = ReferenceEquals(tmp1, tmp0) ? null : tmp0;
            if(tmp1!=null) obj.UserIds = tmp1;
continue;}default:{if((object)obj==null) ProtoReader.NoteObject(obj = new W.FacebookGiftingClaimRequest(), reader);
reader.SkipField();
continue;}}
if((object)obj==null) ProtoReader.NoteObject(obj = new W.FacebookGiftingClaimRequest(), reader);
return obj;}
        #endregion
    }
}
