/*
 * Serializes and deserializes user-profile messages with protobuf-net, as part of the Serializers
 * partial class derived from TypeModel. Each Write overload rejects any runtime type other than
 * its exact parameter type, then emits the fields in ascending field-number order, skipping null
 * and valueless nullable fields. Each Read overload loops over field headers until the reader
 * reports the end of the message, creates the target object on the first field if none was passed
 * in, and sets properties by field number. Unknown fields are skipped. Nested messages (Error,
 * UserPicture, UserBehaviorDto, SettingGetResponse, the response payloads) are wrapped in
 * StartSubItem/EndSubItem and handed to the matching Read or Write overload, so these overloads
 * call each other recursively.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;

namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
		/// <summary>
		/// Fills obj from the reader, or a new instance if obj is null, and returns it. The layout
		/// is field 1 Error as a nested message, 2 IsSuccess, 3 Trace and 101 Data as a nested
		/// SettingGetResponse. This is the same layout the Write overload for
		/// Response&lt;UserGetResponse&gt; below produces.
		/// </summary>
		private static global::TorneVik.Common.Response<global::TorneVik.Common.SettingGetResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.SettingGetResponse> obj, global::ProtoBuf.ProtoReader source)
		{
			int num;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop. Inside a nested read, that end is the length limit set by StartSubItem.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				// One token variable is shared by both nested-message cases. Each case opens and
				// closes its own sub-item before continuing, so the value never carries from one
				// case to the next.
				ProtoBuf.SubItemToken token;
				switch (num)
				{
				case 1:
				{
					// The object is created only when the first field arrives, so an instance
					// exists before any property is set. NoteObject registers the new instance
					// with the reader.
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.SettingGetResponse>(), source);
					}
					// The current Error is handed to the nested Read, so a repeated field 1 merges
					// into the same Error instance instead of replacing it. If the current Error
					// is null, the nested Read creates one.
					global::TorneVik.Common.Error optionalValue = obj.Error;
					// StartSubItem consumes the length prefix and limits the nested Read to that
					// many bytes. EndSubItem must follow with the same token, or the reader
					// position would be wrong for the next field.
					token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::TorneVik.Common.Error error = global::Pantheon.Client.Serializers.Read(optionalValue, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					global::TorneVik.Common.Error error2 = error;
					// Only a non-null result replaces the property, so a null result cannot clear
					// an Error that is already set.
					if (error2 != null)
					{
						obj.Error = error2;
					}
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.SettingGetResponse>(), source);
					}
					// Scalars are overwritten, so if field 2 appears more than once, the last
					// value wins.
					bool isSuccess = source.ReadBoolean();
					obj.IsSuccess = isSuccess;
					continue;
				}
				case 3:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.SettingGetResponse>(), source);
					}
					string text = source.ReadString();
					if (text != null)
					{
						obj.Trace = text;
					}
					continue;
				}
				case 101:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.SettingGetResponse>(), source);
					}
					// Data follows the same merge-into-existing pattern as Error in case 1, but
					// under field number 101.
					global::TorneVik.Common.SettingGetResponse optionalValue2 = ((global::TorneVik.Common.Response<global::TorneVik.Common.SettingGetResponse>)obj).Data;
					token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::TorneVik.Common.SettingGetResponse settingGetResponse = global::Pantheon.Client.Serializers.Read(optionalValue2, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					global::TorneVik.Common.SettingGetResponse settingGetResponse2 = settingGetResponse;
					if (settingGetResponse2 != null)
					{
						((global::TorneVik.Common.Response<global::TorneVik.Common.SettingGetResponse>)obj).Data = settingGetResponse2;
					}
					continue;
				}
				}
				// Any other field number, for example 4 or 100, lands here. The object is still
				// created, so a message made only of unknown fields yields an instance, not null.
				if (obj == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.SettingGetResponse>(), source);
				}
				// SkipField discards the payload according to its wire type. Without it, the next
				// ReadFieldHeader would misread payload bytes as a header.
				source.SkipField();
			}
			// A message with zero fields never enters the loop, so a default instance is created
			// here and the method never returns null.
			if (obj == null)
			{
				global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.SettingGetResponse>(), source);
			}
			return obj;
		}

		/// <summary>
		/// Writes a UserDto, which must not be null because GetType is called on it. A subclass
		/// instance makes ThrowUnexpectedSubtype throw instead of silently losing the subclass's
		/// data.
		/// </summary>
		private static void Write(global::TorneVik.Common.UserDto obj, global::ProtoBuf.ProtoWriter dest)
		{
			if (((object)obj).GetType() != typeof(global::TorneVik.Common.UserDto))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.UserDto), ((object)obj).GetType());
			}
			// Id and PlayerType are always written, even when they are 0. Name, DisplayName,
			// UserPicture and Created are written only when present.
			int num = obj.Id;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
			string text = obj.Name;
			// A null string produces no field at all. An empty string is still written, as a
			// zero-length field 2.
			if (text != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text, dest);
			}
			string text2 = obj.DisplayName;
			if (text2 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text2, dest);
			}
			global::TorneVik.Common.UserPicture userPicture = obj.UserPicture;
			if (userPicture != null)
			{
                ProtoBuf.SubItemToken token;
				// The nested UserPicture is length-delimited. StartSubItem and EndSubItem around
				// the nested Write take care of the length prefix.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
				token = global::ProtoBuf.ProtoWriter.StartSubItem(userPicture, dest);
				global::Pantheon.Client.Serializers.Write(userPicture, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			global::TorneVik.Common.PlayerType playerType = obj.PlayerType;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			// The enum is sent as an int32 varint. The matching Read narrows it back to sbyte, so
			// only values from -128 to 127 survive a round trip.
			global::ProtoBuf.ProtoWriter.WriteInt32((int)playerType, dest);
			global::System.DateTime? created = obj.Created;
			if (created.HasValue)
			{
				global::System.DateTime value = created.GetValueOrDefault();
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
				// The DateTime is written with BclHelpers as a nested, length-delimited message
				// under field 6. Case 6 of the Read reverses it with ReadDateTime.
				ProtoBuf.BclHelpers.WriteDateTime(value, dest);
			}
		}

		/// <summary>
		/// Rebuilds a UserDto from fields 1 to 6, using the same lazy-creation, nested-merge and
		/// unknown-field rules as the Response reader above.
		/// </summary>
		private static global::TorneVik.Common.UserDto Read(global::TorneVik.Common.UserDto obj, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserDto(), source);
					}
					int id = source.ReadInt32();
					obj.Id = id;
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserDto(), source);
					}
					string text = source.ReadString();
					if (text != null)
					{
						obj.Name = text;
					}
					continue;
				}
				case 3:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserDto(), source);
					}
					// This is a new text variable scoped to its case block, separate from the one
					// in case 2.
					string text = source.ReadString();
					if (text != null)
					{
						obj.DisplayName = text;
					}
					continue;
				}
				case 4:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserDto(), source);
					}
					// The existing UserPicture is passed in, so repeated field 4 entries merge
					// into one picture object.
					global::TorneVik.Common.UserPicture optionalValue = obj.UserPicture;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::TorneVik.Common.UserPicture userPicture = global::Pantheon.Client.Serializers.Read(optionalValue, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					global::TorneVik.Common.UserPicture userPicture2 = userPicture;
					if (userPicture2 != null)
					{
						obj.UserPicture = userPicture2;
					}
					continue;
				}
				case 5:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserDto(), source);
					}
					// The checked cast throws OverflowException if the value falls outside the
					// sbyte range, which aborts the whole read. For example, 3 passes and -1
					// passes, but 200 throws.
					global::TorneVik.Common.PlayerType playerType = (global::TorneVik.Common.PlayerType)checked((sbyte)source.ReadInt32());
					obj.PlayerType = playerType;
					continue;
				}
				case 6:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserDto(), source);
					}
					// Field 6 being present always yields a non-null Created. If the field is
					// absent, Created keeps whatever value it had before.
					global::System.DateTime? created = new global::System.DateTime?(ProtoBuf.BclHelpers.ReadDateTime(source));
					obj.Created = created;
					continue;
				}
				}
				if (obj == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserDto(), source);
				}
				source.SkipField();
			}
			if (obj == null)
			{
				global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserDto(), source);
			}
			return obj;
		}

		/// <summary>
		/// Writes a DemographicInfo in which every field is optional, so an instance with all-null
		/// properties produces an empty message. Lat and Lng use Fixed64, an 8-byte IEEE double on
		/// the wire.
		/// </summary>
		private static void Write(global::TorneVik.Common.DemographicInfo obj, global::ProtoBuf.ProtoWriter dest)
		{
			if (((object)obj).GetType() != typeof(global::TorneVik.Common.DemographicInfo))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.DemographicInfo), ((object)obj).GetType());
			}
			double? lat = obj.Lat;
			if (lat.HasValue)
			{
				double value = lat.GetValueOrDefault();
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed64, dest);
				global::ProtoBuf.ProtoWriter.WriteDouble(value, dest);
			}
			// The lat local is reused to hold Lng. Field 2 is written from Lng's value, not Lat's.
			lat = obj.Lng;
			if (lat.HasValue)
			{
				double value2 = lat.GetValueOrDefault();
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed64, dest);
				global::ProtoBuf.ProtoWriter.WriteDouble(value2, dest);
			}
			string gender = obj.Gender;
			if (gender != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(gender, dest);
			}
			int? age = obj.Age;
			if (age.HasValue)
			{
				int value3 = age.GetValueOrDefault();
				// Age is an int32 varint, so a negative age is sign-extended and takes 10 bytes on
				// the wire.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(value3, dest);
			}
			string ethnicity = obj.Ethnicity;
			if (ethnicity != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(ethnicity, dest);
			}
			string segment = obj.Segment;
			if (segment != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(segment, dest);
			}
		}

		/// <summary>
		/// Rebuilds a DemographicInfo. A nullable property gains a value only when its field is
		/// present, so absent fields leave that property as it was on the passed-in or newly
		/// constructed object.
		/// </summary>
		private static global::TorneVik.Common.DemographicInfo Read(global::TorneVik.Common.DemographicInfo obj, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
                    {
						if (obj == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.DemographicInfo(), source);
						}
						// ReadDouble expects the Fixed64 encoding that Write uses for fields 1 and
						// 2.
						double? lat = new double?(source.ReadDouble());
						obj.Lat = lat;
						continue;
                    }
				case 2:
                    {
						if (obj == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.DemographicInfo(), source);
						}
						double? lng = new double?(source.ReadDouble());
						obj.Lng = lng;
						continue;
                    }
				case 3:
                    {
						if (obj == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.DemographicInfo(), source);
						}
						string text = source.ReadString();
						if (text != null)
						{
							obj.Gender = text;
						}
						continue;
                    }
				case 4:
                    {
						if (obj == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.DemographicInfo(), source);
						}
						// Age is wrapped as int?, so a transmitted 0 becomes a present value of 0,
						// not null.
						int? age = new int?(source.ReadInt32());
						obj.Age = age;
						continue;
                    }
				case 5:
                    {
						if (obj == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.DemographicInfo(), source);
						}
						string text = source.ReadString();
						if (text != null)
						{
							obj.Ethnicity = text;
						}
						continue;
                    }
				case 6:
                    {
						if (obj == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.DemographicInfo(), source);
						}
						string text = source.ReadString();
						if (text != null)
						{
							obj.Segment = text;
						}
						continue;
                    }
				}
				if (obj == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.DemographicInfo(), source);
				}
				source.SkipField();
			}
			if (obj == null)
			{
				global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.DemographicInfo(), source);
			}
			return obj;
		}

		/// <summary>
		/// Writes all 18 fields of a UserGetResponse. Fields 1, 9 to 13, 15, 17 and 18 are always
		/// written, even when 0 or false. The strings in 2 to 7, FacebookUid in 8, Behaviors in 14
		/// and FirstLoginDate in 16 are written only when present.
		/// </summary>
		private static void Write(global::TorneVik.Common.UserGetResponse obj, global::ProtoBuf.ProtoWriter dest)
		{
			if (((object)obj).GetType() != typeof(global::TorneVik.Common.UserGetResponse))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.UserGetResponse), ((object)obj).GetType());
			}
			int userId = obj.UserId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(userId, dest);
			string text = obj.Name;
			if (text != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text, dest);
			}
			string text2 = obj.DisplayName;
			if (text2 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text2, dest);
			}
			string text3 = obj.Email;
			if (text3 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text3, dest);
			}
			string text4 = obj.PictureUrlSmall;
			if (text4 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text4, dest);
			}
			string text5 = obj.PictureUrlMedium;
			if (text5 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text5, dest);
			}
			string text6 = obj.PictureUrlLarge;
			if (text6 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(text6, dest);
			}
			long? facebookUid = obj.FacebookUid;
			if (facebookUid.HasValue)
			{
				long value = facebookUid.GetValueOrDefault();
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
				// FacebookUid is an int64 varint written only when it has a value, so a stored 0
				// is still sent and reads back as a present 0.
				global::ProtoBuf.ProtoWriter.WriteInt64(value, dest);
			}
			bool facebookTimelineEnabled = obj.FacebookTimelineEnabled;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(facebookTimelineEnabled, dest);
			int bonusRollCount = obj.BonusRollCount;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(bonusRollCount, dest);
			bool isGuest = obj.IsGuest;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isGuest, dest);
			bool isNameAutoGenerated = obj.IsNameAutoGenerated;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isNameAutoGenerated, dest);
			bool promotedBuddiesEnabled = obj.PromotedBuddiesEnabled;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(promotedBuddiesEnabled, dest);
			// Behaviors is a repeated, unpacked field: each element gets its own field-14 header
			// and length-delimited sub-item. An empty list writes nothing, so on the wire it
			// cannot be told apart from a null list.
			List<global::TorneVik.Common.UserBehaviorDto> behaviors = obj.Behaviors;
			if (behaviors != null)
			{
				List<global::TorneVik.Common.UserBehaviorDto> list = behaviors;
				foreach (global::TorneVik.Common.UserBehaviorDto item in list)
				{
                    ProtoBuf.SubItemToken token;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
					token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
					global::Pantheon.Client.Serializers.Write(item, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
			bool presenceEnabled = obj.PresenceEnabled;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(presenceEnabled, dest);
			global::System.DateTime? firstLoginDate = obj.FirstLoginDate;
			if (firstLoginDate.HasValue)
			{
				global::System.DateTime value2 = firstLoginDate.GetValueOrDefault();
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
				// FirstLoginDate uses the same BclHelpers nested encoding as UserDto.Created,
				// under field 16.
				ProtoBuf.BclHelpers.WriteDateTime(value2, dest);
			}
			bool pvPWageringInvitesEnabled = obj.PvPWageringInvitesEnabled;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(pvPWageringInvitesEnabled, dest);
			int onboardingStep = obj.OnboardingStep;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(onboardingStep, dest);
		}

		/// <summary>
		/// Rebuilds a UserGetResponse with the same lazy creation and unknown-field skipping as the
		/// other readers. Field 14 appends Behaviors entries instead of replacing the list.
		/// </summary>
		private static global::TorneVik.Common.UserGetResponse Read(global::TorneVik.Common.UserGetResponse obj, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				// One text local is shared by all the string cases from 2 to 7. Each case reads it
				// fresh before testing it.
				string text;
				switch (num)
				{
				case 1:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					obj.UserId = source.ReadInt32();
					continue;
				case 2:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.Name = text;
					}
					continue;
				case 3:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.DisplayName = text;
					}
					continue;
				case 4:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.Email = text;
					}
					continue;
				case 5:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.PictureUrlSmall = text;
					}
					continue;
				case 6:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.PictureUrlMedium = text;
					}
					continue;
				case 7:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.PictureUrlLarge = text;
					}
					continue;
				case 8:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					{
						// Any field 8 that is present gives a non-null FacebookUid.
						long? facebookUid = new long?(source.ReadInt64());
						obj.FacebookUid = facebookUid;
						continue;
					}
				case 9:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					obj.FacebookTimelineEnabled = source.ReadBoolean();
					continue;
				case 10:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					obj.BonusRollCount = source.ReadInt32();
					continue;
				case 11:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					obj.IsGuest = source.ReadBoolean();
					continue;
				case 12:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					obj.IsNameAutoGenerated = source.ReadBoolean();
					continue;
				case 13:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					obj.PromotedBuddiesEnabled = source.ReadBoolean();
					continue;
				case 14:
                    {
						if (obj == null)
						{
							global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
						}
						// The existing list is reused when there is one, so new entries are
						// appended to it. list2 keeps the original reference so the code can tell
						// afterwards whether a new list was made.
						List<global::TorneVik.Common.UserBehaviorDto> list = obj.Behaviors;
						List<global::TorneVik.Common.UserBehaviorDto> list2 = list;
						if (list == null)
						{
							list = new List<global::TorneVik.Common.UserBehaviorDto>();
						}
						// The header of the first element has already been read, so the do-while
						// reads at least one element. TryReadFieldHeader then consumes the next
						// header only if it is also field 14, which drains consecutive entries in
						// one pass. Field-14 entries that are not adjacent re-enter this case and
						// append to the same list.
						int fieldNumber = source.FieldNumber;
						do
						{
							List<global::TorneVik.Common.UserBehaviorDto> target = list;
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
							// Passing null makes each element a fresh instance instead of merging
							// into an earlier one.
							global::TorneVik.Common.UserBehaviorDto behavior = global::Pantheon.Client.Serializers.Read((global::TorneVik.Common.UserBehaviorDto)null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(token, source);
							target.Add(behavior);
						}
						while (source.TryReadFieldHeader(fieldNumber));
						// If the original list was reused, the items are already in place and no
						// assignment is needed; a newly created list is assigned. For example,
						// with Behaviors null and three consecutive field-14 entries, a new list
						// of 3 is assigned. If Behaviors already held 2 items, the same list ends
						// with 5.
						List<global::TorneVik.Common.UserBehaviorDto> list3 = ((list2 == list) ? null : list);
						if (list3 != null)
						{
							obj.Behaviors = list3;
						}
						continue;
                    }
				case 15:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					obj.PresenceEnabled = source.ReadBoolean();
					continue;
				case 16:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					{
						// FirstLoginDate follows the same pattern as Created in the UserDto
						// reader.
						global::System.DateTime? firstLoginDate = new global::System.DateTime?(ProtoBuf.BclHelpers.ReadDateTime(source));
						obj.FirstLoginDate = firstLoginDate;
						continue;
					}
				case 17:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					obj.PvPWageringInvitesEnabled = source.ReadBoolean();
					continue;
				case 18:
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
					}
					obj.OnboardingStep = source.ReadInt32();
					continue;
				}
				// Unknown field numbers such as 19 fall through the switch and are skipped after
				// the object is ensured.
				if (obj == null)
				{
					global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
				}
				source.SkipField();
			}
			// An empty message still yields a default UserGetResponse, so callers never receive
			// null from this overload.
			if (obj == null)
			{
				global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserGetResponse(), source);
			}
			return obj;
		}

		/// <summary>
		/// Writes a Response&lt;UserGetResponse&gt; using the layout the Response reader at the top
		/// of the class parses: 1 Error, 2 IsSuccess, 3 Trace and 101 Data. Only IsSuccess is
		/// written unconditionally.
		/// </summary>
		private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.UserGetResponse> obj, global::ProtoBuf.ProtoWriter dest)
		{
			if (((object)obj).GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.UserGetResponse>))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.UserGetResponse>), ((object)obj).GetType());
			}
			global::TorneVik.Common.Error error = ((global::TorneVik.Common.Response<global::TorneVik.Common.UserGetResponse>)obj).Error;
			if (error != null)
			{
                ProtoBuf.SubItemToken token;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				// The Error is written as a length-delimited sub-item through its own Write
				// overload, paired with EndSubItem below.
				token = global::ProtoBuf.ProtoWriter.StartSubItem(error, dest);
				global::Pantheon.Client.Serializers.Write(error, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			bool isSuccess = ((global::TorneVik.Common.Response<global::TorneVik.Common.UserGetResponse>)obj).IsSuccess;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
			// A null Trace is omitted. A reader then leaves Trace as it was, rather than setting
			// it to null.
			string trace = ((global::TorneVik.Common.Response<global::TorneVik.Common.UserGetResponse>)obj).Trace;
			if (trace != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(trace, dest);
			}
			// A null Data writes nothing under field 101, so the receiving side's Data keeps its
			// constructed value.
			global::TorneVik.Common.UserGetResponse data = ((global::TorneVik.Common.Response<global::TorneVik.Common.UserGetResponse>)obj).Data;
			if (data != null)
			{
				global::ProtoBuf.SubItemToken token;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
				token = global::ProtoBuf.ProtoWriter.StartSubItem(data, dest);
				global::Pantheon.Client.Serializers.Write(data, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
    }
}
