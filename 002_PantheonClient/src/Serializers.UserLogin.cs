/*
 * Converts login-related request and response objects to and from the protobuf wire format through
 * type-specific overloads on this TypeModel partial class. Each Write first checks the object's
 * exact runtime type, then emits its fields in ascending field-number order. Each Read walks field
 * headers until the message ends, creates its target lazily or merges into an instance passed in,
 * and discards unknown fields. Nested messages are bracketed by StartSubItem and EndSubItem: the
 * login and create requests hand field 5 to the GameCenterAuthRequest overloads, and the response
 * hands fields 1 and 101 to other Read overloads. SsoType values are matched member by member in
 * both directions, so a number outside the six listed members goes to ThrowEnumException instead
 * of being cast through.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using TorneVik.Common;
using TorneVik.Client.Services;
using TorneVik.Client.Purchasing;

namespace Pantheon.Client

{
    public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
    {

/// <summary>
/// Rebuilds a Response&lt;AutoLoginResponse&gt; from the current message, merging into obj when the
/// caller passes one. Even when obj is null and no fields arrive, a fresh instance is returned, so
/// this overload never yields null.
/// </summary>
private static  TorneVik.Common.Response<TorneVik.Common.AutoLoginResponse> Read(TorneVik.Common.Response<TorneVik.Common.AutoLoginResponse> obj, global::ProtoBuf.ProtoReader reader) {
	int field;
	// ReadFieldHeader returns the next field number, or zero once the message or enclosing
	// sub-item is exhausted, which ends the loop.
	while((field = reader.ReadFieldHeader()) > 0) {
		global::ProtoBuf.SubItemToken token;
		if (field == 1) {
			// The instance is created on the first field seen rather than up front, and NoteObject
			// registers it with the reader before any nested read. The block repeats in every
			// branch so that whichever field arrives first creates it.
			if(obj==null)
			{
				var created = new TorneVik.Common.Response<TorneVik.Common.AutoLoginResponse>();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 // Field 1 is a length-prefixed nested message. StartSubItem limits the reader to its
			 // bytes, and EndSubItem must follow the nested Read so the outer loop resumes at the
			 // next field.
			 token = global::ProtoBuf.ProtoReader.StartSubItem(reader); 
			 // The current Error is passed in, so a repeated field 1 merges into the same object;
			 // the overload is chosen by the static type of Error.
			 var error =  Read((obj.Error), reader); 
			 global::ProtoBuf.ProtoReader.EndSubItem(token, reader); 
			 // Only a non-null result is stored, so an existing Error is never cleared here.
			 if(null != (object)error) obj.Error =  error ;
		}
		else if (field == 2) {
			if(obj==null)
			{
				var created = new TorneVik.Common.Response<TorneVik.Common.AutoLoginResponse>();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 // Booleans arrive as varints; if field 2 appears twice, the last value wins.
			 var isSuccess =  reader.ReadBoolean(); obj.IsSuccess =  isSuccess ;
		}
		else if (field == 3) {
			if(obj==null)
			{
				var created = new TorneVik.Common.Response<TorneVik.Common.AutoLoginResponse>();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 // A null string from the reader leaves any existing Trace untouched.
			 var trace =  reader.ReadString(); if(trace != null) obj.Trace =  trace ;
		}
		else if (field == 101) {
			if(obj==null)
			{
				var created = new TorneVik.Common.Response<TorneVik.Common.AutoLoginResponse>();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 // Field 101 uses the same sub-item bracketing as field 1, merging into the current
			 // Data.
			 token = global::ProtoBuf.ProtoReader.StartSubItem(reader); 
			 var data =  Read((obj.Data), reader); 
			 global::ProtoBuf.ProtoReader.EndSubItem(token, reader); 
			 if(null != (object)data) obj.Data =  data ;
		}
		else {
			// An unknown field number still creates the object, then SkipField discards its
			// payload whatever its wire type, so messages carrying extra fields still parse.
			if(obj==null)
			{
				var created = new TorneVik.Common.Response<TorneVik.Common.AutoLoginResponse>();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
	}
	// Reached only when the message had no fields at all, for example an empty sub-item; a default
	// instance is returned instead of null.
	if(obj==null)
	{
			var created = new TorneVik.Common.Response<TorneVik.Common.AutoLoginResponse>();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
	}
	return obj;
}

/// <summary>
/// Writes a GameCenterAuthRequest as fields 1 through 7. The exact-type check rejects a subclass
/// instance via ThrowUnexpectedSubtype instead of silently dropping its extra members.
/// </summary>
private static  void Write(TorneVik.Common.GameCenterAuthRequest obj, global::ProtoBuf.ProtoWriter writer) {
	if(((object)obj).GetType()!=typeof(TorneVik.Common.GameCenterAuthRequest))
	{
		global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.GameCenterAuthRequest), ((object)obj).GetType());
	}
	 // An omitted string field means the matching Read never touches that property, so the target
	 // keeps its prior or constructed value.
	 if ( obj.PublicKeyUrl != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(obj.PublicKeyUrl, writer); }
	 if ( obj.PlayerId != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(obj.PlayerId, writer); }
	 if ( obj.BundleIdentifier != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(obj.BundleIdentifier, writer); }
	 if ( obj.Signature != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(obj.Signature, writer); }
	 if ( obj.Salt != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(obj.Salt, writer); }
	 { global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteInt64(obj.Timestamp, writer); }
	 // The Timestamp line just above has no presence check, so field 6 is emitted as a varint on
	 // every call, including when it is 0.
	 if ( obj.PlayerName != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(obj.PlayerName, writer); }
}

/// <summary>
/// Reads GameCenterAuthRequest fields into obj or a lazily created instance. It has no nested
/// messages, so unlike the other Reads it declares no SubItemToken.
/// </summary>
private static  TorneVik.Common.GameCenterAuthRequest Read(TorneVik.Common.GameCenterAuthRequest obj, global::ProtoBuf.ProtoReader reader) {
	int field;
	while((field = reader.ReadFieldHeader()) > 0) {
		if (field == 1) {
			if(obj==null)
			{
				var created = new TorneVik.Common.GameCenterAuthRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) obj.PublicKeyUrl =  text ;
		}
		else if (field == 2) {
			if(obj==null)
			{
				var created = new TorneVik.Common.GameCenterAuthRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) obj.PlayerId =  text ;
		}
		else if (field == 3) {
			if(obj==null)
			{
				var created = new TorneVik.Common.GameCenterAuthRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) obj.BundleIdentifier =  text ;
		}
		else if (field == 4) {
			if(obj==null)
			{
				var created = new TorneVik.Common.GameCenterAuthRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) obj.Signature =  text ;
		}
		else if (field == 5) {
			if(obj==null)
			{
				var created = new TorneVik.Common.GameCenterAuthRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) obj.Salt =  text ;
		}
		else if (field == 6) {
			if(obj==null)
			{
				var created = new TorneVik.Common.GameCenterAuthRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 // The Int64 is assigned unconditionally, so a present field 6 always overwrites
			 // Timestamp, while an absent one keeps it.
			 var timestamp =  reader.ReadInt64(); obj.Timestamp =  timestamp ;
		}
		else if (field == 7) {
			if(obj==null)
			{
				var created = new TorneVik.Common.GameCenterAuthRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) obj.PlayerName =  text ;
		}
		else {
			if(obj==null)
			{
				var created = new TorneVik.Common.GameCenterAuthRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			// Unknown fields are skipped so data carrying additional fields still loads.
			reader.SkipField();
		}
	}
	// Empty payload: a default instance is returned rather than null, which the callers' null
	// checks rely on.
	if(obj==null)
	{
			var created = new TorneVik.Common.GameCenterAuthRequest();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
	}
	return obj;
}

/// <summary>
/// Writes a bare SsoType as a varint under field 1. Each named member is matched explicitly and
/// written as its underlying int; a value cast from any other number falls through to
/// ThrowEnumException.
/// </summary>
private static  void Write(TorneVik.Common.SsoType value, global::ProtoBuf.ProtoWriter writer) {
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
	if (value == TorneVik.Common.SsoType.None) {
		global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.None, writer);
	}
	else if (value == TorneVik.Common.SsoType.Facebook) {
		global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.Facebook, writer);
	}
	else if (value == TorneVik.Common.SsoType.GameCenter) {
		global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.GameCenter, writer);
	}
	else if (value == TorneVik.Common.SsoType.EA) {
		global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.EA, writer);
	}
	else if (value == TorneVik.Common.SsoType.Amazon) {
		global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.Amazon, writer);
	}
	else if (value == TorneVik.Common.SsoType.Google) {
		global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.Google, writer);
	}
	else {
		global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)value);
	}
}

/// <summary>
/// The value parameter is never read. The caller must already have consumed the field header; this
/// method reads only the varint payload.
/// </summary>
private static  TorneVik.Common.SsoType Read(TorneVik.Common.SsoType value, global::ProtoBuf.ProtoReader reader) {
	TorneVik.Common.SsoType result=default(TorneVik.Common.SsoType);
	// Only a number equal to one of the six members selects that member; anything else goes to
	// ThrowEnumException.
	int num = reader.ReadInt32();
	if (num == (int)TorneVik.Common.SsoType.None) {
		result = TorneVik.Common.SsoType.None;
	}
	else if (num == (int)TorneVik.Common.SsoType.Facebook) {
		result = TorneVik.Common.SsoType.Facebook;
	}
	else if (num == (int)TorneVik.Common.SsoType.GameCenter) {
		result = TorneVik.Common.SsoType.GameCenter;
	}
	else if (num == (int)TorneVik.Common.SsoType.EA) {
		result = TorneVik.Common.SsoType.EA;
	}
	else if (num == (int)TorneVik.Common.SsoType.Amazon) {
		result = TorneVik.Common.SsoType.Amazon;
	}
	else if (num == (int)TorneVik.Common.SsoType.Google) {
		result = TorneVik.Common.SsoType.Google;
	}
	else {
		reader.ThrowEnumException(typeof(TorneVik.Common.SsoType), num);
	}
	return result;
}

/// <summary>
/// Writes the inherited UserLoginRequest members as fields 1 to 5 through casts to the base type,
/// then Name, DisplayName and AutoGenerateName as 101 to 103. It cannot reuse
/// Write(UserLoginRequest), whose exact-type check would reject this runtime type.
/// </summary>
private static  void Write(TorneVik.Common.UserCreateRequest obj, global::ProtoBuf.ProtoWriter writer) {
	if(((object)obj).GetType()!=typeof(TorneVik.Common.UserCreateRequest))
	{
		global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.UserCreateRequest), ((object)obj).GetType());
	}
	 if ( ((TorneVik.Common.UserLoginRequest)obj).Email != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(((TorneVik.Common.UserLoginRequest)obj).Email, writer); }
	 if ( ((TorneVik.Common.UserLoginRequest)obj).Password != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(((TorneVik.Common.UserLoginRequest)obj).Password, writer); }
	 if ( ((TorneVik.Common.UserLoginRequest)obj).SsoToken != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(((TorneVik.Common.UserLoginRequest)obj).SsoToken, writer); }
	 // SsoType is nullable: field 4 is written only when it has a value, and GetValueOrDefault
	 // then yields that value.
	 if ( ((TorneVik.Common.UserLoginRequest)obj).SsoType != null) { var ssoType = ((TorneVik.Common.UserLoginRequest)obj).SsoType.GetValueOrDefault(); { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
	 if (ssoType == TorneVik.Common.SsoType.None) {
			global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.None, writer);
	 }
	 else if (ssoType == TorneVik.Common.SsoType.Facebook) {
			global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.Facebook, writer);
	 }
	 else if (ssoType == TorneVik.Common.SsoType.GameCenter) {
			global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.GameCenter, writer);
	 }
	 else if (ssoType == TorneVik.Common.SsoType.EA) {
			global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.EA, writer);
	 }
	 else if (ssoType == TorneVik.Common.SsoType.Amazon) {
			global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.Amazon, writer);
	 }
	 else if (ssoType == TorneVik.Common.SsoType.Google) {
			global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.Google, writer);
	 }
	 else {
	 		global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)ssoType);
	 } } }
	 // Field 5 nests a GameCenterAuthRequest. StartSubItem opens a length-prefixed block, the
	 // overload above writes fields 1 to 7 inside it, and EndSubItem closes it; the three calls
	 // must stay in this order.
	 if ( ((TorneVik.Common.UserLoginRequest)obj).GameCenterAuthRequest != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer); var token = global::ProtoBuf.ProtoWriter.StartSubItem(((TorneVik.Common.UserLoginRequest)obj).GameCenterAuthRequest, writer); Write(((TorneVik.Common.UserLoginRequest)obj).GameCenterAuthRequest, writer); global::ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
	 if ( obj.Name != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(obj.Name, writer); }
	 // AutoGenerateName, written just below, has no presence check and goes out as field 103 on
	 // every call, false included.
	 if ( obj.DisplayName != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(obj.DisplayName, writer); }
	 { global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.Variant, writer); global::ProtoBuf.ProtoWriter.WriteBoolean(obj.AutoGenerateName, writer); }
}

/// <summary>
/// Reads a UserCreateRequest. Fields 1 to 5 land on the inherited UserLoginRequest members through
/// casts, and 101 to 103 on this type's own members.
/// </summary>
private static  TorneVik.Common.UserCreateRequest Read(TorneVik.Common.UserCreateRequest obj, global::ProtoBuf.ProtoReader reader) {
	int field;
	while((field = reader.ReadFieldHeader()) > 0) {
		global::ProtoBuf.SubItemToken token;
		if (field == 1) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserCreateRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) ((TorneVik.Common.UserLoginRequest)obj).Email =  text ;
		}
		else if (field == 2) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserCreateRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) ((TorneVik.Common.UserLoginRequest)obj).Password =  text ;
		}
		else if (field == 3) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserCreateRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) ((TorneVik.Common.UserLoginRequest)obj).SsoToken =  text ;
		}
		else if (field == 4) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserCreateRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 // Field 4 is decoded inline with the same six-member mapping as Read(SsoType); a
			 // present field 4 always leaves SsoType holding a value.
			 var number =  reader.ReadInt32();
			 
			 TorneVik.Common.SsoType valueEnum = default(TorneVik.Common.SsoType);
			 if (number == (int) TorneVik.Common.SsoType.None)
			 {
						valueEnum = TorneVik.Common.SsoType.None;
			 }
			 else if (number == (int) TorneVik.Common.SsoType.Facebook)
			 {
						valueEnum = TorneVik.Common.SsoType.Facebook;
			 }
			 else if (number == (int) TorneVik.Common.SsoType.GameCenter)
			 {
						valueEnum = TorneVik.Common.SsoType.GameCenter;
			 }
			 else if (number == (int) TorneVik.Common.SsoType.EA)
			 {
						valueEnum = TorneVik.Common.SsoType.EA;
			 }
			 else if (number == (int) TorneVik.Common.SsoType.Amazon)
			 {
						valueEnum = TorneVik.Common.SsoType.Amazon;
			 }
			 else if (number == (int) TorneVik.Common.SsoType.Google)
			 {
						valueEnum = TorneVik.Common.SsoType.Google;
			 }
			 else {
			 		reader.ThrowEnumException(typeof(TorneVik.Common.SsoType), number);
			 } ((TorneVik.Common.UserLoginRequest)obj).SsoType =  valueEnum ;
		}
		else if (field == 5) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserCreateRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 token = global::ProtoBuf.ProtoReader.StartSubItem(reader); 
			 // The current GameCenterAuthRequest is passed in, so a repeated field 5 merges into
			 // one object. The GameCenterAuthRequest Read above never returns null, so the check
			 // below always assigns.
			 var authRequest =  Read((((TorneVik.Common.UserLoginRequest)obj).GameCenterAuthRequest), reader); 
			 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
			 if(null != (object)authRequest) ((TorneVik.Common.UserLoginRequest)obj).GameCenterAuthRequest =  authRequest ;
		}
		else if (field == 101) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserCreateRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) obj.Name =  text ;
		}
		else if (field == 102) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserCreateRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) obj.DisplayName =  text ;
		}
		else if (field == 103) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserCreateRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 // The boolean is assigned unconditionally, so a present field 103 always overwrites
			 // AutoGenerateName.
			 var autoGenerateName =  reader.ReadBoolean(); obj.AutoGenerateName =  autoGenerateName ;
		}
		else {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserCreateRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
	}
	// Empty payload: returns a new UserCreateRequest rather than null.
	if(obj==null)
	{
		var created = new TorneVik.Common.UserCreateRequest();
		ProtoBuf.ProtoReader.NoteObject(created, reader);
		obj = created;
	}
	return obj;
}

/// <summary>
/// Writes a plain UserLoginRequest as fields 1 to 5. A UserCreateRequest instance fails the type
/// check here and must use its own overload.
/// </summary>
private static  void Write(TorneVik.Common.UserLoginRequest obj, global::ProtoBuf.ProtoWriter writer) {
	if(((object)obj).GetType()!=typeof(TorneVik.Common.UserLoginRequest))
	{
		global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.UserLoginRequest), ((object)obj).GetType());
	}
	 if ( obj.Email != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(obj.Email, writer); }
	 if ( obj.Password != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(obj.Password, writer); }
	 if ( obj.SsoToken != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer); global::ProtoBuf.ProtoWriter.WriteString(obj.SsoToken, writer); }
	 // Field 4 is emitted only when SsoType has a value; for example, None is still written, as
	 // its underlying number, because presence is decided by HasValue and not by the member.
	 if ( obj.SsoType != null) { var ssoType = obj.SsoType.GetValueOrDefault(); { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
	 if (ssoType == TorneVik.Common.SsoType.None) {
			global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.None, writer);
	 }
	 else if (ssoType == TorneVik.Common.SsoType.Facebook) {
			global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.Facebook, writer);
	 }
	 else if (ssoType == TorneVik.Common.SsoType.GameCenter) {
			global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.GameCenter, writer);
	 }
	 else if (ssoType == TorneVik.Common.SsoType.EA) {
			global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.EA, writer);
	 }
	 else if (ssoType == TorneVik.Common.SsoType.Amazon) {
			global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.Amazon, writer);
	 }
	 else if (ssoType == TorneVik.Common.SsoType.Google) {
			global::ProtoBuf.ProtoWriter.WriteInt32((int)TorneVik.Common.SsoType.Google, writer);
	 }
	 else {
	 		global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)ssoType);
	 } } }
	 // The nested request is bracketed exactly as in the UserCreateRequest writer, sharing the
	 // same GameCenterAuthRequest overload.
	 if ( obj.GameCenterAuthRequest != null ) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer); var token = global::ProtoBuf.ProtoWriter.StartSubItem(obj.GameCenterAuthRequest, writer); Write(obj.GameCenterAuthRequest, writer); global::ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
}

/// <summary>
/// Reads a UserLoginRequest. Bytes produced by the UserCreateRequest writer also parse here: fields
/// 101 to 103 reach SkipField, so Name, DisplayName and AutoGenerateName are dropped.
/// </summary>
private static  TorneVik.Common.UserLoginRequest Read(TorneVik.Common.UserLoginRequest obj, global::ProtoBuf.ProtoReader reader) {
	int field;
	while((field = reader.ReadFieldHeader()) > 0) {
		global::ProtoBuf.SubItemToken token;
		if (field == 1) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserLoginRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) obj.Email =  text ;
		}
		else if (field == 2) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserLoginRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) obj.Password =  text ;
		}
		else if (field == 3) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserLoginRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 var text =  reader.ReadString(); if(text != null) obj.SsoToken =  text ;
		}
		else if (field == 4) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserLoginRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 // The raw int is mapped back member by member rather than cast, so an unlisted number
			 // never becomes an SsoType value silently.
			 var number =  reader.ReadInt32();
			 
			 TorneVik.Common.SsoType valueEnum = default(TorneVik.Common.SsoType);
			 if (number == (int) TorneVik.Common.SsoType.None)
			 {
						valueEnum = TorneVik.Common.SsoType.None;
			 }
			 else if (number == (int) TorneVik.Common.SsoType.Facebook)
			 {
						valueEnum = TorneVik.Common.SsoType.Facebook;
			 }
			 else if (number == (int) TorneVik.Common.SsoType.GameCenter)
			 {
						valueEnum = TorneVik.Common.SsoType.GameCenter;
			 }
			 else if (number == (int) TorneVik.Common.SsoType.EA)
			 {
						valueEnum = TorneVik.Common.SsoType.EA;
			 }
			 else if (number == (int) TorneVik.Common.SsoType.Amazon)
			 {
						valueEnum = TorneVik.Common.SsoType.Amazon;
			 }
			 else if (number == (int) TorneVik.Common.SsoType.Google)
			 {
						valueEnum = TorneVik.Common.SsoType.Google;
			 }
			 else {
			 		reader.ThrowEnumException(typeof(TorneVik.Common.SsoType), number);
			 } obj.SsoType =  valueEnum ;
		}
		else if (field == 5) {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserLoginRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			 token = global::ProtoBuf.ProtoReader.StartSubItem(reader); 
			 var authRequest =  Read((obj.GameCenterAuthRequest), reader); 
			 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
			 // Only a non-null nested result is stored; the shown Read always returns an instance,
			 // so this assigns whenever field 5 is present.
			 if(null != (object)authRequest) obj.GameCenterAuthRequest =  authRequest ;
		}
		else {
			if(obj==null)
			{
				var created = new TorneVik.Common.UserLoginRequest();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			// Skipping unknown fields is what lets this overload read messages that carry extra
			// fields, including the create-only ones.
			reader.SkipField();
		}
	}
	// No fields read: a default UserLoginRequest is returned so callers never receive null.
	if(obj==null)
	{
		var created = new TorneVik.Common.UserLoginRequest();
		ProtoBuf.ProtoReader.NoteObject(created, reader);
		obj = created;
	}
	return obj;
}

    }
}
