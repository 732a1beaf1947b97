/*
 * Reads and writes protocol-buffer data for four message shapes: a tournament season list, a
 * subscription grant result, a subscription definition, and a generic response envelope that wraps
 * either of the first two. Each type has a Write that puts its fields, by number, into a
 * ProtoWriter, and a Read that takes from a ProtoReader until no field headers are left. Nested
 * messages go through the matching Write or Read overload between StartSubItem and EndSubItem, so
 * each one is length-prefixed. Read merges into an instance that is passed in, creates and
 * registers one with NoteObject only when first needed, and never returns null.
 */
namespace Pantheon.Client
{
	public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Writes each entry of ActiveSeasons as its own field-1 sub-message, so a list of three
		/// seasons becomes three field-1 records in a row. A null list and an empty list both write
		/// no bytes.
		/// </summary>
		static void Write(global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse instance, ProtoBuf.ProtoWriter writer)
		{
			// Checks for the exact type: a derived instance goes to ThrowUnexpectedSubtype instead
			// of being written with only this type's fields. A null instance fails at GetType, so
			// callers must pass an object.
			if (instance.GetType() != typeof(global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse))
				ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse), instance.GetType());
			global::System.Collections.Generic.List<global::TorneVik.Common.TournamentSeasons.TournamentSeasonDto> activeSeasons = instance.ActiveSeasons;
			// With a null list nothing is written, and a reader then sees no field 1 and leaves
			// ActiveSeasons as the constructor set it.
			if (activeSeasons != null)
				foreach (global::TorneVik.Common.TournamentSeasons.TournamentSeasonDto season in activeSeasons)
				{
					// Wire type String means length-delimited. StartSubItem and EndSubItem wrap
					// the nested season so its bytes get a length prefix, and the token from one
					// must go to the matching other.
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(season, writer);
					Write(season, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
		}
		/// <summary>
		/// Fills the given instance, or a new object when instance is null, and returns it.
		/// ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which ends the
		/// loop.
		/// </summary>
		static global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse Read(global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse instance, ProtoBuf.ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
				switch (field)
				{
					case 1:
						// The object is created only when the first field arrives, and NoteObject
						// registers the new object with the reader before any nested read runs.
						if ((object)instance == null)
						{
							global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse created = new global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// New seasons are added to the list already there instead of replacing it,
						// so reading three seasons into an instance that already holds two leaves
						// five.
						global::System.Collections.Generic.List<global::TorneVik.Common.TournamentSeasons.TournamentSeasonDto> seasons = instance.ActiveSeasons;
						var value = seasons;
						if (value == null)
						{
							seasons = new global::System.Collections.Generic.List<global::TorneVik.Common.TournamentSeasons.TournamentSeasonDto>();
						}
						// Saves the current field number so the do-while can take every directly
						// following field-1 record in one pass. TryReadFieldHeader only consumes
						// the next header when its number matches.
						int fieldNumber = reader.FieldNumber;
						do
						{
							global::System.Collections.Generic.List<global::TorneVik.Common.TournamentSeasons.TournamentSeasonDto> obj = seasons;
							ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
							// Each element starts from null, so every season is a new object built
							// by the season Read.
							global::TorneVik.Common.TournamentSeasons.TournamentSeasonDto value1 = Read((global::TorneVik.Common.TournamentSeasons.TournamentSeasonDto)null, reader);
							ProtoBuf.ProtoReader.EndSubItem(token, reader);
							obj.Add(value1);
						} while (reader.TryReadFieldHeader(fieldNumber));
						// The list is assigned back only when it was created above. Trace: the
						// first field-1 run finds ActiveSeasons null, builds a list and assigns
						// it. If field 1 comes again after some other field, the second pass finds
						// that same list, value equals seasons, and nothing is reassigned.
						value = value == (object)seasons ? null : seasons;
						if (value != null)
							instance.ActiveSeasons = value;
						continue;
					// Unknown field numbers are skipped, not rejected, so data with extra fields
					// still reads. The instance is still created here, so the result is not null.
					default:
						if ((object)instance == null)
						{
							global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse created = new global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						reader.SkipField();
						break;
				}
			// A message with no fields still produces a new default object, which is why Read
			// never returns null.
			if ((object)instance == null)
			{
				global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse created = new global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			return instance;
		}
		/// <summary>
		/// Writes the envelope: Error as field 1, IsSuccess as field 2, Trace as field 3 and the
		/// payload as field 101. A null Error, Trace or Data is left out, while IsSuccess is always
		/// written, even when false.
		/// </summary>
		static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse> instance, ProtoBuf.ProtoWriter writer)
		{
			if (instance.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse>))
				ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse>), instance.GetType());
			global::TorneVik.Common.Error error = instance.Error;
			if (error != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
				Write(error, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
			{
				bool isSuccess = instance.IsSuccess;
				// Booleans are written as varints, 1 for true and 0 for false.
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
			}
			string trace = instance.Trace;
			if (trace != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(trace, writer);
			}
			global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse data = instance.Data;
			if (data != null)
			{
				// The Read for this envelope matches the same number 101. Changing the number on
				// only one side would send payloads into the skip branch.
				ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(data, writer);
				Write(data, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		/// <summary>
		/// The order of the cases has no effect: the default branch comes first but still runs only
		/// for numbers other than 1, 2, 3 and 101.
		/// </summary>
		static global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse> instance, ProtoBuf.ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
				switch (field)
				{
					default:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse> created = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse>();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						reader.SkipField();
						break;
					case 1:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse> created = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse>();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// The current Error is passed in so the nested Read can merge into it. The
						// property is set only when a non-null object comes back.
						global::TorneVik.Common.Error currentError = instance.Error;
						// This token variable's scope is the whole switch block. Case 101 reuses
						// it and assigns it before use.
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						global::TorneVik.Common.Error error = Read(currentError, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						if ((object)error != null)
							instance.Error = error;
						continue;
					case 2:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse> created = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse>();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// Assigned without any presence check: a later field 2 overwrites an
						// earlier one, and if field 2 never arrives IsSuccess keeps the value the
						// constructor left.
						bool isSuccess = reader.ReadBoolean();
						instance.IsSuccess = isSuccess;
						continue;
					case 3:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse> created = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse>();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// A null result from ReadString leaves any existing Trace in place.
						string trace = reader.ReadString();
						if (trace != null)
							instance.Trace = trace;
						continue;
					case 101:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse> created = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse>();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// Data is merged the same way as Error: an existing payload is filled
						// further by the TournamentSeasonsResponse Read, so its ActiveSeasons list
						// grows instead of being replaced.
						global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse currentData = instance.Data;
						token = ProtoBuf.ProtoReader.StartSubItem(reader);
						global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse data = Read(currentData, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						if ((object)data != null)
							instance.Data = data;
						continue;
				}
			// If the envelope had no fields at all, a default response is still created and
			// returned.
			if ((object)instance == null)
			{
				global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse> created = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse>();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			return instance;
		}
		/// <summary>
		/// Writes the granted subscription as field 1, the inventory adjustment as field 2 and the
		/// platform transaction id as field 3. Each is skipped when null, so a result holding only
		/// a transaction id is a single string field.
		/// </summary>
		static void Write(global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto instance, ProtoBuf.ProtoWriter writer)
		{
			if (instance.GetType() != typeof(global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto))
				ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto), instance.GetType());
			global::TorneVik.Common.Subscriptions.UserSubscriptionDto subscription = instance.Subscription;
			if (subscription != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(subscription, writer);
				Write(subscription, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
			// A null adjustment writes no field 2, and a reader then leaves InventoryAdjustment as
			// it was.
			global::TorneVik.Common.InventoryAdjustmentDto adjustment = instance.InventoryAdjustment;
			if (adjustment != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(adjustment, writer);
				Write(adjustment, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
			string transactionId = instance.PlatformTransactionId;
			if (transactionId != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(transactionId, writer);
			}
		}
		/// <summary>
		/// Both nested fields merge into the objects the instance already holds, and the
		/// transaction id is replaced only when a non-null string is read.
		/// </summary>
		static global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto Read(global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto instance, ProtoBuf.ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
				switch (field)
				{
					case 1:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto created = new global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						global::TorneVik.Common.Subscriptions.UserSubscriptionDto currentSubscription = instance.Subscription;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						// Passing the current value lets an existing subscription be filled in
						// further. When there is none, the nested Read builds a new one.
						global::TorneVik.Common.Subscriptions.UserSubscriptionDto subscription = Read(currentSubscription, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						if ((object)subscription != null)
							instance.Subscription = subscription;
						continue;
					case 2:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto created = new global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						global::TorneVik.Common.InventoryAdjustmentDto currentAdjustment = instance.InventoryAdjustment;
						// Reuses the token declared in case 1, which is in scope for the whole
						// switch.
						token = ProtoBuf.ProtoReader.StartSubItem(reader);
						global::TorneVik.Common.InventoryAdjustmentDto adjustment = Read(currentAdjustment, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						if ((object)adjustment != null)
							instance.InventoryAdjustment = adjustment;
						continue;
					case 3:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto created = new global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// A null read keeps any PlatformTransactionId already set.
						string transactionId = reader.ReadString();
						if (transactionId != null)
							instance.PlatformTransactionId = transactionId;
						continue;
					default:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto created = new global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						reader.SkipField();
						break;
				}
			if ((object)instance == null)
			{
				global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto created = new global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			return instance;
		}
		/// <summary>
		/// Same envelope layout as the season response: Error 1, IsSuccess 2, Trace 3, Data 101.
		/// Only IsSuccess is written every time.
		/// </summary>
		static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto> instance, ProtoBuf.ProtoWriter writer)
		{
			if (instance.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto>))
				ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto>), instance.GetType());
			global::TorneVik.Common.Error error = instance.Error;
			if (error != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
				Write(error, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
			{
				bool isSuccess = instance.IsSuccess;
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
			}
			string trace = instance.Trace;
			if (trace != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(trace, writer);
			}
			global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto data = instance.Data;
			if (data != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(data, writer);
				Write(data, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		/// <summary>
		/// Works like the season envelope Read; only the payload type at field 101 differs.
		/// </summary>
		static global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto> instance, ProtoBuf.ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
				switch (field)
				{
					default:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto> created = new global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto>();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						reader.SkipField();
						break;
					case 1:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto> created = new global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto>();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						global::TorneVik.Common.Error currentError = instance.Error;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						global::TorneVik.Common.Error error = Read(currentError, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						if ((object)error != null)
							instance.Error = error;
						continue;
					case 2:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto> created = new global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto>();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						bool isSuccess = reader.ReadBoolean();
						instance.IsSuccess = isSuccess;
						continue;
					case 3:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto> created = new global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto>();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						string trace = reader.ReadString();
						if (trace != null)
							instance.Trace = trace;
						continue;
					case 101:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto> created = new global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto>();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// An existing GrantSubscriptionResultDto is passed in and merged, so its
						// Subscription and InventoryAdjustment are in turn merged, not replaced.
						global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto currentData = instance.Data;
						token = ProtoBuf.ProtoReader.StartSubItem(reader);
						global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto data = Read(currentData, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						if ((object)data != null)
							instance.Data = data;
						continue;
				}
			if ((object)instance == null)
			{
				global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto> created = new global::TorneVik.Common.Response<global::TorneVik.Common.Subscriptions.GrantSubscriptionResultDto>();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			return instance;
		}
		/// <summary>
		/// Writes a subscription definition across fields 1 to 10. Id, Name, Description and
		/// ImageUrl are written only when not null. Flags, Active, Duration and GracePeriod are
		/// always written, so even a zero Duration takes a field. Grants and Metadata write one
		/// record per element.
		/// </summary>
		static void Write(global::TorneVik.Common.Subscriptions.SubscriptionDto instance, ProtoBuf.ProtoWriter writer)
		{
			if (instance.GetType() != typeof(global::TorneVik.Common.Subscriptions.SubscriptionDto))
				ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Subscriptions.SubscriptionDto), instance.GetType());
			string id = instance.Id;
			if (id != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(id, writer);
			}
			string name = instance.Name;
			if (name != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(name, writer);
			}
			string description = instance.Description;
			if (description != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(description, writer);
			}
			{
				global::TorneVik.Common.Enums.SubscriptionFlags flags = instance.Flags;
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
				// The enum is cast to int and written as a varint. A value of 5 goes out as 5, and
				// a negative value still round-trips but takes ten bytes as a varint.
				ProtoBuf.ProtoWriter.WriteInt32((int)flags, writer);
			}
			{
				bool active = instance.Active;
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(active, writer);
			}
			{
				global::System.TimeSpan duration = instance.Duration;
				// TimeSpan is written through BclHelpers as a nested length-delimited value, not a
				// bare number, which is why the wire type is String. ReadTimeSpan for field 6
				// reads it back.
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
				ProtoBuf.BclHelpers.WriteTimeSpan(duration, writer);
			}
			{
				// GracePeriod uses the same TimeSpan encoding, at field 7.
				global::System.TimeSpan gracePeriod = instance.GracePeriod;
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
				ProtoBuf.BclHelpers.WriteTimeSpan(gracePeriod, writer);
			}
			global::System.Collections.Generic.List<global::TorneVik.Common.Subscriptions.SubscriptionGrantDto> grants = instance.Grants;
			if (grants != null)
				foreach (global::TorneVik.Common.Subscriptions.SubscriptionGrantDto grant in grants)
				{
					// Each grant becomes its own field-8 sub-message, written in list order.
					ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(grant, writer);
					Write(grant, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			// Each key/value pair becomes its own field-9 sub-message, in the dictionary's
			// enumeration order.
			global::System.Collections.Generic.Dictionary<string, string> metadata = instance.Metadata;
			if (metadata != null)
				foreach (global::System.Collections.Generic.KeyValuePair<string, string> pair in metadata)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
					// The pair is a struct, so null is given to StartSubItem as the object instead
					// of the pair.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)null, writer);
					Write(pair, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			// ImageUrl is field 10 and, like the other strings, is left out when null.
			string imageUrl = instance.ImageUrl;
			if (imageUrl != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(imageUrl, writer);
			}
		}
		/// <summary>
		/// Each case creates the instance when first needed, reads one field and continues. Scalars
		/// overwrite, strings overwrite only when not null, and Grants and Metadata add to the
		/// collections the instance already holds.
		/// </summary>
		static global::TorneVik.Common.Subscriptions.SubscriptionDto Read(global::TorneVik.Common.Subscriptions.SubscriptionDto instance, ProtoBuf.ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
				switch (field)
				{
					case 1:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.SubscriptionDto created = new global::TorneVik.Common.Subscriptions.SubscriptionDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						{
							string id = reader.ReadString();
							if (id != null)
								instance.Id = id;
						}
						continue;
					case 2:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.SubscriptionDto created = new global::TorneVik.Common.Subscriptions.SubscriptionDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						{
							string name = reader.ReadString();
							if (name != null)
								instance.Name = name;
						}
						continue;
					case 3:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.SubscriptionDto created = new global::TorneVik.Common.Subscriptions.SubscriptionDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						{
							string description = reader.ReadString();
							if (description != null)
								instance.Description = description;
						}
						continue;
					case 4:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.SubscriptionDto created = new global::TorneVik.Common.Subscriptions.SubscriptionDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						{
							// The int is cast straight to the enum without a range check, so a
							// number that matches no named member still becomes the Flags value.
							global::TorneVik.Common.Enums.SubscriptionFlags flags = (global::TorneVik.Common.Enums.SubscriptionFlags)reader.ReadInt32();
							instance.Flags = flags;
						}
						continue;
					case 5:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.SubscriptionDto created = new global::TorneVik.Common.Subscriptions.SubscriptionDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						{
							bool active = reader.ReadBoolean();
							instance.Active = active;
						}
						continue;
					case 6:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.SubscriptionDto created = new global::TorneVik.Common.Subscriptions.SubscriptionDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						{
							// Reads the nested TimeSpan form that WriteTimeSpan wrote for field 6.
							global::System.TimeSpan duration = ProtoBuf.BclHelpers.ReadTimeSpan(reader);
							instance.Duration = duration;
						}
						continue;
					case 7:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.SubscriptionDto created = new global::TorneVik.Common.Subscriptions.SubscriptionDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						{
							global::System.TimeSpan gracePeriod = ProtoBuf.BclHelpers.ReadTimeSpan(reader);
							instance.GracePeriod = gracePeriod;
						}
						continue;
					case 8:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.SubscriptionDto created = new global::TorneVik.Common.Subscriptions.SubscriptionDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// Grants is handled like ActiveSeasons: an existing list is added to, and
						// only a list created here is assigned back.
						global::System.Collections.Generic.List<global::TorneVik.Common.Subscriptions.SubscriptionGrantDto> grants = instance.Grants;
						var value2 = grants;
						if (grants == null)
						{
							grants = new global::System.Collections.Generic.List<global::TorneVik.Common.Subscriptions.SubscriptionGrantDto>();
						}
						// fieldNumber2 is reused by the Metadata case, so each collection saves
						// its own current field number before its loop.
						int fieldNumber2 = reader.FieldNumber;
						do
						{
							global::System.Collections.Generic.List<global::TorneVik.Common.Subscriptions.SubscriptionGrantDto> obj = grants;
							ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
							// Every grant is read from null, so each element is a new object.
							global::TorneVik.Common.Subscriptions.SubscriptionGrantDto value3 = Read((global::TorneVik.Common.Subscriptions.SubscriptionGrantDto)null, reader);
							ProtoBuf.ProtoReader.EndSubItem(token, reader);
							obj.Add(value3);
						} while (reader.TryReadFieldHeader(fieldNumber2));
						value2 = value2 == (object)grants ? null : grants;
						if (value2 != null)
							instance.Grants = value2;
						continue;
					case 9:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.SubscriptionDto created = new global::TorneVik.Common.Subscriptions.SubscriptionDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// Entries go into the existing dictionary when there is one. Otherwise
						// they go into a new dictionary that is assigned back at the end.
						global::System.Collections.Generic.Dictionary<string, string> metadata = instance.Metadata;
						var value4 = metadata;
						if (metadata == null)
						{
							metadata = new global::System.Collections.Generic.Dictionary<string, string>();
						}
						fieldNumber2 = reader.FieldNumber;
						do
						{
							global::System.Collections.Generic.Dictionary<string, string> obj = metadata;
							// Each entry starts from a default pair, with a null key and a null
							// value, before the pair Read fills it.
							global::System.Collections.Generic.KeyValuePair<string, string> entry = default(global::System.Collections.Generic.KeyValuePair<string, string>);
							global::System.Collections.Generic.KeyValuePair<string, string> value5 = entry;
							ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
							global::System.Collections.Generic.KeyValuePair<string, string> value6 = Read(value5, reader);
							ProtoBuf.ProtoReader.EndSubItem(token, reader);
							// Dictionary.Add throws on a key already present, whether it came
							// earlier in this message or was already in an existing dictionary
							// being merged into. For example, two field-9 records both keyed
							// "tier" make the second Add fail. A pair read with no key, leaving it
							// null, also throws here.
							obj.Add(value6.Key, value6.Value);
						} while (reader.TryReadFieldHeader(fieldNumber2));
						// As with the lists, only a dictionary created here is written back to
						// Metadata.
						value4 = value4 == (object)metadata ? null : metadata;
						if (value4 != null)
							instance.Metadata = value4;
						continue;
					case 10:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.SubscriptionDto created = new global::TorneVik.Common.Subscriptions.SubscriptionDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						{
							string imageUrl = reader.ReadString();
							if (imageUrl != null)
								instance.ImageUrl = imageUrl;
						}
						continue;
					// Any number not between 1 and 10 is skipped; the instance is still created so
					// the result is not null.
					default:
						if ((object)instance == null)
						{
							global::TorneVik.Common.Subscriptions.SubscriptionDto created = new global::TorneVik.Common.Subscriptions.SubscriptionDto();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						reader.SkipField();
						break;
				}
			// A message with no fields still returns a new default SubscriptionDto.
			if ((object)instance == null)
			{
				global::TorneVik.Common.Subscriptions.SubscriptionDto created = new global::TorneVik.Common.Subscriptions.SubscriptionDto();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			return instance;
		}
	}
}
